/*
 * Changes the signed-in administrator's password. The first authorised GET shows the session's
 * name. On save, the name box and the MD5 of the old password are looked up with
 * getbyNameAndCipher. On a match, the MD5 of the new password is stored with updateCipherbyName, a
 * log entry is made, and the parent frame goes through skip.aspx to login.aspx. With no match,
 * only the error label is shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_modifycipher : System.Web.UI.Page
{
    protected TextBox AdminNameTB;
    protected TextBox AdminOldCipherTB;
    protected TextBox AdminReNewCipherTB;
    protected Label oldciphererror_lb;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!IsPostBack)
            {
                AdminNameTB.Text = belriRen.renmevanData.sesGetValue("renmevan9x_a_name");
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void SaveModifyBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            // The old password is hashed with getMD5Encrypt before the lookup, so it is compared
            // in the same form as the new value stored below.
            renmevanModel.admin renmevanAdmin = pririVex.adminDAL.getbyNameAndCipher(AdminNameTB.Text, belriRen.renmevanStr.getMD5Encrypt(AdminOldCipherTB.Text));
            if (renmevanAdmin != null)
            {
                // The session name is rewritten from the box before logging, so the log entry
                // carries the name that matched.
                belriRen.renmevanData.sesMake("renmevan9x_a_name", AdminNameTB.Text);
                renmevanAdmin.a_cipher = belriRen.renmevanStr.getMD5Encrypt(AdminReNewCipherTB.Text);
                pririVex.adminDAL.updateCipherbyName(renmevanAdmin);
                renmevanModel.log renmevanLog = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "管理员密码修改成功！");
                pririVex.logDAL.make(renmevanLog);
                Response.Write("<script>window.parent.location.href='skip.aspx?type=resetcipher&url=login.aspx&msg=密码修改成功，为了安全请重新登录。'</script>");
            }
            else
            {
                // Nothing is stored or logged on this branch; the page simply re-renders with the
                // label visible.
                oldciphererror_lb.Visible = true;
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void CancelModifyBtn_Click(object sender, EventArgs e)
    {
        // Navigates the current frame to main.aspx by script instead of Response.Redirect.
        Response.Write("<script>window.location.href='main.aspx'</script>");
    }
}
