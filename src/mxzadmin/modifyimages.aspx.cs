/*
 * Edits one banner image entry, chosen by the b_order query value. On first load the boxes are
 * filled from imagesDAL.getbyOrder. The upload button stores a chosen file under ~/images/banner/
 * and puts its path into f_img_tb, and Update writes the boxes back through
 * imagesDAL.updatebyOrder and logs the change. The upload must come before Update, because Update
 * reads only the text box.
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

public partial class mxzadmin_modifyimages : System.Web.UI.Page
{
    protected TextBox b_url_tb;
    protected TextBox f_alt_tb;
    protected TextBox f_height_tb;
    protected FileUpload f_img_fu;
    protected TextBox f_img_tb;
    protected TextBox f_order_tb;
    protected TextBox f_title_tb;
    protected TextBox f_width_tb;

    public static int b_order;
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, before the session check, so b_order must be present and
        // numeric or the conversion throws.
        b_order = Convert.ToInt32(Request.QueryString["b_order"].ToString());
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!IsPostBack)
            {
                // Fills the boxes only on the first request; on postbacks they keep the values
                // that were posted.
                images i = imagesDAL.getbyOrder(b_order);
                f_order_tb.Text = i.i_order.ToString();
                f_height_tb.Text = i.i_height.ToString();
                f_width_tb.Text = i.i_width.ToString();
                f_alt_tb.Text = i.i_alt;
                f_title_tb.Text = i.i_title;
                f_img_tb.Text = i.i_img;
                b_url_tb.Text = i.i_url;
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void f_img_btn_Click(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!f_img_fu.HasFile)
            {
                Response.Write("<script>alert('您没有选择任何文件，请选择您要上传的图片。');</script>");
            }
            else
            {
                // Drops the first two characters of the path that getUploadPath returns. For a
                // path such as ~/images/banner/a.jpg, the box gets images/banner/a.jpg.
                f_img_tb.Text = renmevanFile.getUploadPath(f_img_fu, "~/images/banner/").Substring(2);
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void UpdateBtn_Click(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
            images i = new images();
            i.i_img = f_img_tb.Text;
            i.i_alt = f_alt_tb.Text;
            i.i_title = f_title_tb.Text;
            // Convert.ToInt32 throws on non-numeric order text. updatebyOrder receives only this
            // object, so its i_order comes from the box, not from b_order.
            i.i_order = Convert.ToInt32(f_order_tb.Text);
            i.i_url = b_url_tb.Text.Trim();
            imagesDAL.updatebyOrder(i);

            log l = new log(renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功更新一条切换图片信息！");
            logDAL.make(l);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listimages.aspx&msg=恭喜！成功更新一条切换图片信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void cancelModifyBtn_Click(object sender, EventArgs e)
    {
        // The script leaves the page without saving, so edits in the boxes are not written.
        Response.Write("<script>window.location.href='listimages.aspx'</script>");
    }
}
