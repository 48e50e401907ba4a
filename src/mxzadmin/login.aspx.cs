/*
 * Signs administrators in. On the first load it reads the site title and url from seoDAL. If the
 * session already holds name, cipher and type, it re-checks them with adminDAL: a match sends the
 * parent frame to skip.aspx as an existing login, and a mismatch clears the entries, abandons the
 * session and redirects as overdue. An empty session is cleared and abandoned as well.
 * login_btn_Click checks the name, the password and the image code stored by mxzcheckcode.aspx,
 * then looks up the account.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_login : Page
{
    protected TextBox a_cipher_tb;
    protected TextBox a_name_tb;
    protected Label error_lb;
    protected TextBox mxzcheckcode_tb;
    protected Label poweredby;

    public static string s_title;
    public static string s_url;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            error_lb.Visible = false;
            s_title = pririVex.seoDAL.getContentbyName("title");
            s_url = pririVex.seoDAL.getContentbyName("url");
            this.Title = "管理员登录-" + s_title + "网站后台管理系统";
            poweredby.Text = "Powered By <strong><a href='http://www.cmsstudio.example/cms/' target='_blank'>XzCms</a>.</strong>";
            // If the session holds some entries but not all three, nothing is cleared and the form
            // is simply shown.
            if (Session.Count != 0)
            {
                if (belriRen.renmevanData.sesExist("renmevan9x_a_name") && belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_cipher"))
                {
                    renmevanModel.admin admin = pririVex.adminDAL.getbyNameCipherandType(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), belriRen.renmevanData.sesGetValue("renmevan9x_a_cipher"), belriRen.renmevanData.sesGetValue("renmevan9x_a_type"));
                    if (admin != null)
                    {
                        Response.Write("<script>window.parent.location.href='skip.aspx?type=login&url=index.aspx&msg=yet'</script>");
                    }
                    else
                    {
                        belriRen.renmevanData.sesReset("renmevan9x_a_name");
                        belriRen.renmevanData.sesReset("renmevan9x_a_type");
                        belriRen.renmevanData.sesReset("renmevan9x_a_cipher");
                        belriRen.renmevanData.sesAbandon();
                        Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
                    }
                }
            }
            else 
            {
                belriRen.renmevanData.sesReset("renmevan9x_a_name");
                belriRen.renmevanData.sesReset("renmevan9x_a_type");
                belriRen.renmevanData.sesReset("renmevan9x_a_cipher");
                belriRen.renmevanData.sesAbandon();
            }
        }
    }
    protected void login_btn_Click(object sender, EventArgs e)
    {
        error_lb.Visible = false;
        if (a_name_tb.Text == "" || a_name_tb.Text == string.Empty)
        {
            error_lb.Visible = true;
            error_lb.Text = "出错了！账号不能为空。";
        }
        else if (a_cipher_tb.Text == "" || a_cipher_tb.Text == string.Empty)
        {
            error_lb.Visible = true;
            error_lb.Text = "出错了！密码不能为空。";
        }
        else
        {
            // The code must exist in session and equal the trimmed input. Both branches call
            // sesReset on it before continuing, so each issued code is tested against only one
            // submission.
            if (!belriRen.renmevanData.sesExist("mxzcheckcode") || belriRen.renmevanData.sesGetValue("mxzcheckcode") != mxzcheckcode_tb.Text.Trim())
            {
                belriRen.renmevanData.sesReset("mxzcheckcode");
                error_lb.Visible = true;
                error_lb.Text = "出错了！验证码错误。";
                return;
            }
            else
            {
                belriRen.renmevanData.sesReset("mxzcheckcode");
                // The name and password are trimmed and passed through sqlInjection, and the
                // password is hashed with getMD5Encrypt before the lookup. The session then stores
                // the cipher held by the account record, not the typed text.
                renmevanModel.admin admin = pririVex.adminDAL.getbyNameAndCipher(belriRen.renmevanStr.sqlInjection(a_name_tb.Text.Trim()), belriRen.renmevanStr.getMD5Encrypt(belriRen.renmevanStr.sqlInjection(a_cipher_tb.Text.Trim())));
                if (admin != null)
                {
                    belriRen.renmevanData.sesMake("renmevan9x_a_name", admin.a_name);
                    belriRen.renmevanData.sesMake("renmevan9x_a_cipher", admin.a_cipher);
                    // The name and type entries are what the other admin pages test for. All three
                    // entries are what skip.aspx re-checks with getbyNameCipherandType after this
                    // redirect.
                    belriRen.renmevanData.sesMake("renmevan9x_a_type", admin.a_type);
                    error_lb.Text = "登陆成功，正在跳转……";
                    Response.Write("<script>window.parent.location.href='skip.aspx?type=login&url=index.aspx&msg=login'</script>");
                }
                else
                {
                    error_lb.Visible = true;
                    error_lb.Text = "用户名或者密码错误";
                }
            }
        }
    }
}
