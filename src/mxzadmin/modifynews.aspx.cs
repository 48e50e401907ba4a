/*
 * Edits or deletes one news item chosen by the n_id query value. On first load the stored item is
 * copied into the boxes and n_content. Save rebuilds the item from the boxes and the posted
 * news_ue field and passes it to newsDAL.updateNewsByID. Delete removes the record and its
 * generated news_<id>.html file. Each action is logged with the session name and client address.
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

public partial class mxzadmin_modifynews : System.Web.UI.Page
{
    protected Button DeleteThisBtn;
    protected TextBox NewsAuthorTB;
    protected TextBox NewsDescriptionTB;
    protected TextBox NewsKeyTB;
    protected TextBox NewsNumTB;
    protected TextBox NewsTimeTB;
    protected TextBox NewsTitleTB;
    protected Label newsid_label;

    public int n_id;
    public string n_content;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
            // Only the button state depends on this getCommon comparison; the delete handler makes
            // its own sesIsCadmin check.
            if (renmevanData.sesGetValue("renmevan9x_a_type") == renmevanStr.getCommon())
            {
                DeleteThisBtn.Enabled = false;
            }
            // Fields do not survive postbacks, so n_id is parsed on every request to make it ready
            // for the Save and Delete handlers.
            n_id = int.Parse(Request.QueryString["n_id"].ToString());
            if (!IsPostBack)
            {
                News n = newsDAL.getNewsByIDToNews(n_id);
                // An unknown id sends the browser to skip.aspx with type=no, which returns to
                // listnews.aspx. The return leaves the boxes empty.
                if (n == null) { Response.Write("<script>window.location.href='skip.aspx?type=no&url=listnews.aspx&msg=这条站长资讯不存在。'</script>"); return; }
                newsid_label.Text = n.n_id.ToString();
                NewsAuthorTB.Text = n.n_author;
                n_content = n.n_content;
                NewsNumTB.Text = n.n_reader.ToString();
                NewsTimeTB.Text = n.n_time;
                NewsTitleTB.Text = n.n_title;
                NewsKeyTB.Text = n.n_key;
                NewsDescriptionTB.Text = n.n_description;
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void SaveModifyBtn_Click(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
            News n = new News();
            n.n_id = n_id;
            n.n_author = NewsAuthorTB.Text;
            // The body comes from the raw form field news_ue, not from a server control, so that
            // field must be posted with the form.
            n.n_content = Request.Form["news_ue"].ToString();
            n.n_reader = int.Parse(NewsNumTB.Text);
            // Saving replaces the stored time with the current server time, so any edit made in
            // NewsTimeTB is not kept.
            n.n_time = System.DateTime.Now.ToString();
            n.n_title = NewsTitleTB.Text;
            // getLenStr is given 80 for the keywords and 100 for the description.
            n.n_key = renmevanStr.getLenStr(80, NewsKeyTB.Text);
            n.n_description = renmevanStr.getLenStr(100, NewsDescriptionTB.Text);
            newsDAL.updateNewsByID(n);
            log l = new log(renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "一条站长资讯更新成功！");
            logDAL.make(l);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listnews.aspx&msg=成功更新一条站长资讯信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void CancelModifyBtn_Click(object sender, EventArgs e)
    {
        Response.Redirect("listnews.aspx", true);
    }
    protected void DeleteThisBtn_Click(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name") && !renmevanData.sesIsCadmin("renmevan9x_a_type"))
        {
            newsDAL.deleteNewsByID(n_id);
            log l = new log(renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功删除一条站长资讯！");
            logDAL.make(l);
            // The file path is built from the id; for example, n_id 12 maps to
            // ~/news/news_12.html. The file is removed after the record is deleted and the log
            // entry is written.
            renmevanFile.deleteFile(Server.MapPath("~/news/news_" + n_id.ToString() + ".html"));
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listnews.aspx&msg=成功删除一条站长资讯。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
