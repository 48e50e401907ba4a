/*
 * Publishes one new link. On the first authorised GET, the date box is pre-filled with the current
 * time and the category drop-down is bound from every row of lc_t, showing lc_name and posting
 * lc_id. Publishing copies the form into a renmevanModel.link, stores it with linkDAL.make, writes
 * a log entry and goes through skip.aspx to llink.aspx. Without both session keys, the parent
 * frame is sent to skip.aspx with type=overdue.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_alink : System.Web.UI.Page
{
    protected DropDownList l_audit_ddl;
    protected DropDownList l_color_ddl;
    protected TextBox l_date_tb;
    protected DropDownList l_lcid_ddl;
    protected TextBox l_name_tb;
    protected DropDownList l_opener_ddl;
    protected TextBox l_order_tb;
    protected DropDownList l_rel_ddl;
    protected TextBox l_title_tb;
    protected DropDownList l_tj_ddl;
    protected TextBox l_url_tb;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            // Runs only on the first request, because Page_Load runs before the click handler. On
            // a postback it would overwrite the typed date and reload the category list before
            // YesPublishBtn_Click reads them.
            if (!IsPostBack)
            {
                l_date_tb.Text = DateTime.Now.ToString();
                belriRen.renmevanData.ddlDataBind(l_lcid_ddl, pririVex.lcDAL.getDsTable("select * from lc_t","lc_t"), "lc_name", "lc_id");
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
            renmevanModel.link renmevanLink = new renmevanModel.link();
            renmevanLink.l_name = l_name_tb.Text;
            renmevanLink.l_url = l_url_tb.Text;
            // l_lcid, l_order, l_audit and l_tj go through Convert.ToInt32. Non-numeric order
            // text, or a drop-down with no selected item, throws before anything is stored.
            renmevanLink.l_lcid = Convert.ToInt32(l_lcid_ddl.SelectedItem.Value);
            renmevanLink.l_order = Convert.ToInt32(l_order_tb.Text);
            // The date is kept as the box's text, not as a DateTime, so any edit the user makes is
            // stored exactly as typed.
            renmevanLink.l_date = l_date_tb.Text;
            renmevanLink.l_rel = l_rel_ddl.SelectedItem.Value.Trim();
            renmevanLink.l_opener = l_opener_ddl.SelectedItem.Value;
            renmevanLink.l_title = l_title_tb.Text;
            renmevanLink.l_audit = Convert.ToInt32(l_audit_ddl.SelectedItem.Value);
            renmevanLink.l_tj = Convert.ToInt32(l_tj_ddl.SelectedItem.Value);
            renmevanLink.l_color = l_color_ddl.SelectedItem.Value.Trim();
            pririVex.linkDAL.make(renmevanLink);
            renmevanModel.log renmevanLog = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功发布一条链接信息！");
            pririVex.logDAL.make(renmevanLog);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=llink.aspx&msg=恭喜！成功发布一条链接信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void CancelPublishBtn_Click(object sender, EventArgs e)
    {        
        Response.Redirect("llink.aspx", true);
    }
}
