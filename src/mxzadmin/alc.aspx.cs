/*
 * Adds one link category. Page_Load and the publish handler both require the session keys
 * renmevan9x_a_type and renmevan9x_a_name; if either is missing, a script sends the parent frame
 * to skip.aspx with type=overdue. On publish, the five text boxes fill a renmevanModel.Category,
 * lcDAL.AddCategory stores it, and logDAL.make records the action under the session name. The
 * browser then goes to skip.aspx, which is given llc.aspx as the next page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_alc : System.Web.UI.Page
{
    protected TextBox lc_desc_tb;
    protected TextBox lc_key_tb;
    protected TextBox lc_name_tb;
    protected TextBox lc_order_tb;
    protected TextBox lc_parent_tb;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!(belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name")))
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
    }
    protected void YesPublishBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            renmevanModel.Category renmevanLC = new renmevanModel.Category();
            renmevanLC.lc_desc = lc_desc_tb.Text;
            renmevanLC.lc_key = lc_key_tb.Text;
            renmevanLC.lc_name = lc_name_tb.Text;
            // lc_order and lc_parent are read with Convert.ToInt32, so an empty or non-numeric box
            // throws here, before the category is stored or logged.
            renmevanLC.lc_order = Convert.ToInt32(lc_order_tb.Text);
            renmevanLC.lc_parent = Convert.ToInt32(lc_parent_tb.Text);
            pririVex.lcDAL.AddCategory(renmevanLC);
            renmevanModel.log renmevanLog = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功添加一种链接类别！");
            pririVex.logDAL.make(renmevanLog);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=llc.aspx&msg=恭喜！成功添加一种链接类别。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void CancelPublishBtn_Click(object sender, EventArgs e)
    {        
        Response.Redirect("llc.aspx", true);
    }
}
