/*
 * Admin edit form for one administrator account, loaded by the a_id query value, which is kept in
 * ViewState. Page_Load fills the name box and selects the matching type in a_type_ddl.
 * YesPublishBtn validates and saves name, type and password through adminDAL.updatebyId, and
 * CancelPublishBtn deletes the account. When sesIsCadmin is true, both buttons are disabled, and
 * each handler checks it again and falls through to the overdue redirect instead of changing
 * anything.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_modifyadmin : System.Web.UI.Page
{
    public static int a_id;
    public static string a_cipher;

    protected TextBox a_name_tb;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected DropDownList a_type_ddl;
    protected TextBox a_cipher_tb;
    protected Button YesPublishBtn;
    protected Button CancelPublishBtn;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            // Runs on every request, postbacks included, so the buttons are disabled again on each
            // round trip.
            if (belriRen.renmevanData.sesIsCadmin("renmevan9x_a_type")) { YesPublishBtn.Enabled = false; CancelPublishBtn.Enabled = false; }
            if (!Page.IsPostBack)
            {
                // 初始化页面
                int id = Convert.ToInt32(Request.QueryString["a_id"].ToString());
                ViewState["a_id"] = id;
                renmevanModel.admin _admin = pririVex.adminDAL.getById(id);
                if (_admin == null) { Response.Write("<script>window.location.href='skip.aspx?type=no&url=listadmin.aspx&msg=这个管理员账号不存在。'</script>"); return; }

                this.a_name_tb.Text = _admin.a_name;

                // Marks every item whose Value equals the stored a_type. If none matches, the list
                // keeps its default selection.
                for (int i = 0;i<this.a_type_ddl.Items.Count;i++ )
                {
                    if (this.a_type_ddl.Items[i].Value == _admin.a_type)
                    {
                        this.a_type_ddl.Items[i].Selected = true;
                    }
                }
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void YesPublishBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name") && !belriRen.renmevanData.sesIsCadmin("renmevan9x_a_type"))
        {
            // 事件
            int id = Convert.ToInt32(ViewState["a_id"]);
            renmevanModel.admin _admin = new renmevanModel.admin();
            _admin.Id = id;
            // An empty password box means keep the current password: the stored a_cipher is read
            // again by id and copied into the update. A box holding only spaces is not empty here,
            // so it reaches the length check and fails at trimmed length 0.
            if (this.a_cipher_tb.Text == string.Empty)
            {
                // 保持管理员密码为最初状态
                _admin.a_cipher = pririVex.adminDAL.getById(id).a_cipher;
            }
            else
            {
                // Trimmed length must be 6 to 20, so 5 characters are rejected, 20 accepted and 21
                // rejected. getMD5Encrypt is then applied to that same trimmed text.
                if (this.a_cipher_tb.Text.Trim().Length<6 || this.a_cipher_tb.Text.Trim().Length>=21)
                {
                    belriRen.renmevanJs.jsMsg("对不起，管理员密码长度是6-20位，请认真填写。");
                    return;
                }
                else
                {
                    _admin.a_cipher = belriRen.renmevanStr.getMD5Encrypt(this.a_cipher_tb.Text.Trim());
                }
            }

            // The name is checked only after the password. Either failure returns through jsMsg
            // before updatebyId, so nothing is saved or logged.
            if (this.a_name_tb.Text.Trim().Length<6 || this.a_name_tb.Text.Trim().Length>=21)
            {
                belriRen.renmevanJs.jsMsg("对不起，管理员账号长度是6-20位，请认真填写。");
                return;
            }
            _admin.a_name = this.a_name_tb.Text.Trim();

            // The type always comes from the drop-down, so it is written again on every save.
            _admin.a_type = this.a_type_ddl.SelectedItem.Value;

            pririVex.adminDAL.updatebyId(_admin);

            // 写入系统日志
            renmevanModel.log _log = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), DateTime.Now, Request.UserHostAddress, "成功更新管理员账号：" + this.a_name_tb.Text + "！");
            pririVex.logDAL.make(_log);

            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listadmin.aspx&msg=恭喜！成功更新一个管理员账号。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }

    }
    protected void CancelPublishBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name") && !belriRen.renmevanData.sesIsCadmin("renmevan9x_a_type"))
        {
            // 事件
            pririVex.adminDAL.deletebyId(Convert.ToInt32(ViewState["a_id"]));

            // 写入系统日志
            renmevanModel.log _log = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), DateTime.Now, Request.UserHostAddress, "成功删除管理员账号：" + this.a_name_tb.Text + "！");
            pririVex.logDAL.make(_log);

            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listadmin.aspx&msg=恭喜！成功删除一个管理员账号。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
