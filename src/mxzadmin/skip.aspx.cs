/*
 * Shows a message page, picked by the type query value, that refreshes two seconds later. overdue
 * and logout clear the three session entries, abandon the session and go to login.aspx. okhandle
 * and no show the encoded msg and go to url, and resetcipher does the same while also ending the
 * session. login re-checks the session against adminDAL, writes the record's values back, extends
 * the timeout and chooses its text from msg. Every header carries base target _top, so the refresh
 * replaces the whole frameset.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_skip : Page
{
    protected Label skipBottomLb;
    protected Label skipMiddleLb;

    public string skipUrl;
    public string skipType;
    public string skipMsg;
    public string a_name;
    public string a_cipher;

    /// <summary>
    /// Returns the url HTML-attribute-encoded for the refresh content. A null url gives an empty
    /// string. Anything that parses as an absolute URI, or starts with //, \ or /\, is replaced
    /// with login.aspx, so only relative targets pass through.
    /// </summary>
    private static string GetRefreshUrl(string url)
    {
        if (url == null)
        {
            return string.Empty;
        }
        string target = url.Trim();
        Uri absolute;
        if (Uri.TryCreate(target, UriKind.Absolute, out absolute) || target.StartsWith("//") || target.StartsWith("\\") || target.StartsWith("/\\"))
        {
            url = "login.aspx";
        }
        // Encoding stops a quote inside url from ending the content attribute early.
        return HttpUtility.HtmlAttributeEncode(url);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Any query parameter reaches the type checks; an unknown type leaves both labels empty
        // and adds no refresh.
        if (Request.QueryString.Count != 0)
        {
            skipUrl = Request.QueryString["url"];
            skipType = Request.QueryString["type"];
            skipMsg = Request.QueryString["msg"];
            // The types are tested with separate if statements, and each value can match only one
            // of them.
            if (skipType == "overdue")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<title>正在跳转中……</title>");
                sb.Append("<base target=\"_top\" />");
                // overdue ignores the url parameter and always refreshes to login.aspx.
                sb.Append("<meta http-equiv=\"refresh\" content=\"2;url=login.aspx\"/>");
                sb.Append("<link rel=\"Stylesheet\" type=\"text/css\" href=\"styles/admin.css\" />");
                Header.InnerHtml = Header.InnerHtml + sb.ToString();
                skipMiddleLb.Text = "由于您长时间未操作或者尚未登录需要重新登录。";
                skipBottomLb.Text = "稍等片刻，正在跳转……";
                belriRen.renmevanData.sesReset("renmevan9x_a_name");
                belriRen.renmevanData.sesReset("renmevan9x_a_cipher");
                belriRen.renmevanData.sesReset("renmevan9x_a_type");
                belriRen.renmevanData.sesAbandon();
            }
            if (skipType == "logout")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<title>正在跳转中……</title>");
                sb.Append("<base target=\"_top\" />");
                sb.Append("<meta http-equiv=\"refresh\" content=\"2;url=login.aspx\"/>");
                sb.Append("<link rel=\"Stylesheet\" type=\"text/css\" href=\"styles/admin.css\" />");
                Header.InnerHtml = Header.InnerHtml + sb.ToString();
                skipMiddleLb.Text = "系统已经安全的为您注销了本次登录。";
                skipBottomLb.Text = "稍等片刻，正在跳转……";
                belriRen.renmevanData.sesReset("renmevan9x_a_name");
                belriRen.renmevanData.sesReset("renmevan9x_a_type");
                belriRen.renmevanData.sesReset("renmevan9x_a_cipher");
                belriRen.renmevanData.sesAbandon();
            }
            if (skipType == "okhandle")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<title>正在跳转中……</title>");
                sb.Append("<base target=\"_top\" />");
                sb.Append("<meta http-equiv=\"refresh\" content=\"2;url=" + GetRefreshUrl(skipUrl) + "\"/>");
                sb.Append("<link rel=\"Stylesheet\" type=\"text/css\" href=\"styles/admin.css\" />");
                Header.InnerHtml = Header.InnerHtml + sb.ToString();
                // msg comes straight from the query string, so it is HTML-encoded before it
                // reaches the label.
                skipMiddleLb.Text = HttpUtility.HtmlEncode(skipMsg);
                skipBottomLb.Text = "稍等片刻，正在跳转……";
            }
            if (skipType == "no")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<title>正在跳转中……</title>");
                sb.Append("<base target=\"_top\" />");
                sb.Append("<meta http-equiv=\"refresh\" content=\"2;url=" + GetRefreshUrl(skipUrl) + "\"/>");
                sb.Append("<link rel=\"Stylesheet\" type=\"text/css\" href=\"styles/admin.css\" />");
                Header.InnerHtml =Header.InnerHtml + sb.ToString();
                skipMiddleLb.Text = HttpUtility.HtmlEncode(skipMsg);
                skipBottomLb.Text = "稍等片刻，正在跳转……";
            }
            // resetcipher follows url like okhandle does, but it also resets the three entries and
            // abandons the session, as logout does.
            if (skipType == "resetcipher")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<title>正在跳转中……</title>");
                sb.Append("<base target=\"_top\" />");
                sb.Append("<meta http-equiv=\"refresh\" content=\"2;url=" + GetRefreshUrl(skipUrl) + "\"/>");
                sb.Append("<link rel=\"Stylesheet\" type=\"text/css\" href=\"styles/admin.css\" />");
                Header.InnerHtml = Header.InnerHtml + sb.ToString();
                skipMiddleLb.Text = HttpUtility.HtmlEncode(skipMsg);
                skipBottomLb.Text = "正在跳转……";
                belriRen.renmevanData.sesReset("renmevan9x_a_name");
                belriRen.renmevanData.sesReset("renmevan9x_a_type");
                belriRen.renmevanData.sesReset("renmevan9x_a_cipher");
                belriRen.renmevanData.sesAbandon();
            }
            if (skipType == "login")
            {
                if (belriRen.renmevanData.sesExist("renmevan9x_a_name") && belriRen.renmevanData.sesExist("renmevan9x_a_cipher") && belriRen.renmevanData.sesExist("renmevan9x_a_type"))
                {
                    // All three stored values must still match an account; the record's own values
                    // are then written back into the session.
                    renmevanModel.admin admin = pririVex.adminDAL.getbyNameCipherandType(Session["renmevan9x_a_name"].ToString(), Session["renmevan9x_a_cipher"].ToString(), Session["renmevan9x_a_type"].ToString());
                    if (admin != null)
                    {
                        Session["renmevan9x_a_name"] = admin.a_name;
                        Session["renmevan9x_a_cipher"] = admin.a_cipher;
                        Session["renmevan9x_a_type"] = admin.a_type;
                        // Session.Timeout is measured in minutes, so a signed-in session lasts
                        // through 600 minutes, or ten hours, of inactivity.
                        Session.Timeout = 600;
                        StringBuilder sb = new StringBuilder();
                        sb.Append("<title>正在跳转中……</title>");
                        sb.Append("<base target=\"_top\" />");
                        sb.Append("<meta http-equiv=\"refresh\" content=\"2;url=" + GetRefreshUrl(skipUrl) + "\"/>");
                        sb.Append("<link rel=\"Stylesheet\" type=\"text/css\" href=\"styles/admin.css\" />");
                        Header.InnerHtml = Header.InnerHtml + sb.ToString();
                        // Any msg other than yet or login leaves both labels empty, but the
                        // refresh still happens.
                        if (skipMsg == "yet")
                        {
                            skipMiddleLb.Text = "哦，在这个浏览器上您好像已经登录过了。";
                            skipBottomLb.Text = "稍等片刻，正在跳转……";
                        }
                        else if (skipMsg == "login")
                        {
                            skipMiddleLb.Text = "系统已经成功接受并且响应您的登录请求。";
                            skipBottomLb.Text = "稍等片刻，正在跳转……";
                        }
                    }
                    else
                    {
                        // A failed re-check goes to overdue, which clears the entries and abandons
                        // the session.
                        Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
                    }
                }
                else 
                {
                    Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
                }
            }
        }
        else 
        {
            // This is reached only when the request carries no query string at all.
            belriRen.renmevanJs.jsMsgandClose("系统警告！系统检测到你正在提交恶意数据，你的IP地址已经被记录。"+"<br />"+" 该窗口将在你点击下方按钮后自动关闭。");
        }
    }
}
