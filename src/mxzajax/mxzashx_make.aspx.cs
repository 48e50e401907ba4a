/*
 * Takes a submitted message form. Only a request with no query string that is not a postback is
 * processed: it loads the site's "url" content and checks the code against session. It then copies
 * form fields into a Message, stores it through msgDAL.make, and writes script that alerts and
 * moves the parent window to submiturl.html under that url. Any query string instead gets a script
 * message that closes the window.
 */
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Profile;
using belriRen;
using renmevanModel;

using pririVex;

public partial class mxzashx_make :  System.Web.UI.Page
{
    /// <summary>
    /// Static, so this one value is shared by all requests; each request sets it just before
    /// makeMsg reads it.
    /// </summary>
    public static string siteurl;

    #region 我们为我们自己创建的类Profile  进行了自动的编码智能提示
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    //全局应用程序类 Global
    new protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    #endregion 结束 创建类Profile

    protected void Page_Load(object sender, EventArgs e)
    {
        //防XSS攻击
        if (String.IsNullOrEmpty(Request.QueryString.ToString()))
        {
            if(!IsPostBack)
            {
                //功能代码
                siteurl =seoDAL.getContentbyName("url");
                makeMsg();

            }
        }
        else
        {
            belriRen.renmevanJs.jsMsgandClose("您正在进行恶意操作，系统已经终止您的行为，您的IP已经被记录。点击确定将关闭该窗口。"); 
        }
    }
    //提交请求
    protected void makeMsg()
    {
        //核对验证码
        if (!renmevanData.sesExist("mxzcheckcode") || renmevanData.sesGetValue("mxzcheckcode") != Request.Form["mcodetb"])
        {
            Response.Write("<script>alert('验证码错误，请重新输入。');history.back();</script>");
            return;
        }
        Message model = new Message();
        // Each field is read with ToString(), so a field absent from the post is null and throws
        // NullReferenceException.
        model.m_user = Request.Form["musertb"].ToString();
        model.m_type = Request.Form["mtypesel"].ToString();
        model.m_title = Request.Form["mtitletb"].ToString();
        string conStr = Request.Form["mcontenttb"].ToString();
        //监测提交内容长度
        if (conStr.Length > 500)
        {
            model.m_content = conStr.Substring(0, 500);
        }
        else
        {
            model.m_content = conStr;
        }
        model.Telephone = Request.Form["mteltb"].ToString();
        // The date is stored as text in the server's current culture format.
        model.m_date = DateTime.Now.ToString();
        model.m_email = Request.Form["memailtb"].ToString();
        //qq
        model.QqNumber = Request.Form["mqqtb"].ToString();
        //数据操作
        msgDAL.make(model);

        Response.Write("<script>alert('阿强站长网址导航提示：您的请求提交成功，审核之后我们将通过您留下的联系方式通知您结果。');</script>");
        // siteurl is joined directly to the page name, so the stored "url" content must end with a
        // slash.
        Response.Write("<script>window.parent.location.href='" + siteurl + "submiturl.html'</script>");
    }
}
