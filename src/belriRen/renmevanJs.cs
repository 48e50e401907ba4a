/*
 * Writes inline script blocks into the current response so server code can show a browser alert,
 * then close the window or navigate a chosen window. The message and URL pass through
 * JavaScriptStringEncode so quotes cannot end the single-quoted literals.
 */
using System.Web;

namespace belriRen
{
    public sealed class renmevanJs
    {
        public renmevanJs()
        {
        }

        public static void jsMsg(string _msg)
        {
            HttpContext.Current.Response.Write("<script type='text/javascript' language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(_msg) + "');</script>");
        }

        public static void jsMsgandClose(string _msg)
        {
            HttpContext.Current.Response.Write("<script type='text/javascript' language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(_msg) + "');window.opener=null;window.open('','_self');window.close();</script>");
        }

        public static void jsMsgandUrl(string _msg, string _url, string _target)
        {
            // _target is inserted as written into the property path, e.g. "parent" yields
            // window.parent.location.href.
            HttpContext.Current.Response.Write("<script type='text/javascript' language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(_msg) + "');window." + _target + ".location.href='" + HttpUtility.JavaScriptStringEncode(_url) + "';</script>");
        }
    }
}
