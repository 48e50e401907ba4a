/*
 * Admin edit form for one link category, identified by the lc_id query value. The first request
 * loads the record through pririVex.lcDAL.getbyId into the text boxes and keeps the id in
 * ViewState. YesPublishBtn writes the boxes back through updatebyId, while CancelPublishBtn
 * deletes the record by the ViewState id. Both handlers repeat the sesExist checks, write a log
 * entry through logDAL.make, and then script a redirect to skip.aspx pointing back to llc.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_mlc : System.Web.UI.Page
{
    protected TextBox lc_id_tb;
    protected TextBox lc_name_tb;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox lc_key_tb;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox lc_desc_tb;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox lc_order_tb;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected TextBox lc_parent_tb;
    protected RequiredFieldValidator RequiredFieldValidator5;
    protected Button YesPublishBtn;
    protected Button CancelPublishBtn;
    protected HtmlForm form1;

    public static int lc_id;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!Page.IsPostBack)
            {
                // 获取链接类别id
                int id = Convert.ToInt32(Request.QueryString["lc_id"].ToString());
                // Kept so the click handlers use the id loaded on the first request instead of
                // parsing the query string again. The delete and both log messages read it from
                // here.
                ViewState["lc_id"] = id;
                renmevanModel.Category _lc = pririVex.lcDAL.getbyId(id);
                // When no category has that id, the script sends the frame to skip.aspx with
                // type=no, and return leaves the boxes empty.
                if (_lc == null) { Response.Write("<script>window.location.href='skip.aspx?type=no&url=llc.aspx&msg=这种链接类别不存在。'</script>"); return; }

                //初始化界面
                this.lc_id_tb.Text = _lc.lc_id.ToString();
                this.lc_name_tb.Text = _lc.lc_name;

                this.lc_key_tb.Text = _lc.lc_key;
                this.lc_desc_tb.Text = _lc.lc_desc;
                this.lc_order_tb.Text = _lc.lc_order.ToString();
                this.lc_parent_tb.Text = _lc.lc_parent.ToString();
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void YesPublishBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            renmevanModel.Category _lc = new renmevanModel.Category();

            // The update key comes from the posted lc_id_tb text, not from ViewState, so the
            // record changed is whichever id that box holds. A non-numeric value throws here
            // before anything is written or logged.
            _lc.lc_id = Convert.ToInt32(this.lc_id_tb.Text);
            _lc.lc_name = this.lc_name_tb.Text;
            _lc.lc_key = this.lc_key_tb.Text;
            _lc.lc_desc = this.lc_desc_tb.Text;
            // Order and parent must parse as integers too. For example, "3" stores 3, while "3a"
            // throws and skips both the update and the log.
            _lc.lc_order = Convert.ToInt32(this.lc_order_tb.Text);
            _lc.lc_parent = Convert.ToInt32(this.lc_parent_tb.Text);

            pririVex.lcDAL.updatebyId(_lc);

            // 写入系统日志
            renmevanModel.log _log = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), DateTime.Now, Request.UserHostAddress, "成功更新一种链接类别！链接类别ID：" + Convert.ToInt32(ViewState["lc_id"]));
            pririVex.logDAL.make(_log);

            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=llc.aspx&msg=恭喜！成功更新一种链接类别。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void CancelPublishBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            int id = Convert.ToInt32(ViewState["lc_id"]);
            // This button removes the category outright, and the log line below records the same
            // id.
            pririVex.lcDAL.deletebyId(id);

            // 写入系统日志
            renmevanModel.log _log = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), DateTime.Now, Request.UserHostAddress, "成功删除一种链接类别！链接类别ID：" + id);
            pririVex.logDAL.make(_log);

            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=llc.aspx&msg=恭喜！成功删除一种链接类别。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
