/*
 * Adds a new admin account from a form, but only while the session holds both renmevan9x_a_type
 * and renmevan9x_a_name and sesIsCadmin is false for the type; otherwise the parent frame is sent
 * to skip.aspx with type=overdue. Valid input is hashed, saved through adminDAL.AddAdmin and
 * logged through logDAL, and then skip.aspx is told to return to listadmin.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using belriRen;
using pririVex;
using renmevanModel;

public partial class mxzadmin_addadmin : System.Web.UI.Page
{
    protected TextBox a_cipher_tb;
    protected TextBox a_name_tb;
    protected DropDownList a_type_ddl;
    protected Button YesPublishBtn;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
            // Disabling the button only changes the form. Page_Load does not end the response, so
            // the click handler repeats the whole session check.
            if (renmevanData.sesIsCadmin("renmevan9x_a_type")) { YesPublishBtn.Enabled = false; }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void YesPublishBtn_Click(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name") && !renmevanData.sesIsCadmin("renmevan9x_a_type"))
        {
            admin ad = new admin();
            // The trimmed length must be 6 to 20: 5 characters fails, 20 passes, and 21 fails the
            // >= 21 test.
            if (a_cipher_tb.Text.Trim().Length < 6 || a_cipher_tb.Text.Trim().Length >= 21)
            {
                renmevanJs.jsMsg("对不起，管理员密码长度是6-20位，请认真填写。");
                return;
            }
            if (a_name_tb.Text.Trim().Length < 6 || a_name_tb.Text.Trim().Length >= 21)
            {
                renmevanJs.jsMsg("对不起，管理员账号长度是6-20位，请认真填写。");
                return;
            }
            // Only the getMD5Encrypt result of the trimmed password is assigned to a_cipher, never
            // the typed text.
            ad.a_cipher = renmevanStr.getMD5Encrypt(a_cipher_tb.Text.Trim());
            ad.a_name = a_name_tb.Text.Trim();
            ad.a_type = a_type_ddl.SelectedItem.Value;
            adminDAL.AddAdmin(ad);
            // The log text uses the untrimmed account name, so surrounding spaces can appear there
            // but not in the stored name.
            log l = new log(renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功添加管理员账号：" + a_name_tb.Text + "！");
            logDAL.make(l);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listadmin.aspx&msg=成功添加一个管理员账号。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void CancelPublishBtn_Click(object sender, EventArgs e)
    {
        Response.Redirect("listadmin.aspx", true);
    }
}
