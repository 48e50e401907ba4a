/*
 * Lets a signed-in administrator publish a news item. Page_Load checks the two session entries and
 * fills in the time box on the first load. YesPublishBtn_Click copies the form into a News model
 * and passes it to newsDAL.makeNews. It then writes a log entry and sends the browser to skip.aspx
 * with an okhandle message that leads back to listnews.aspx. If either session entry is missing,
 * both handlers write a script that sends the parent frame to skip.aspx as overdue.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_addnews : Page
{
    protected TextBox NewsAuthorTB;
    protected TextBox NewsDescriptionTB;
    protected TextBox NewsKeyTB;
    protected TextBox NewsNumTB;
    protected TextBox NewsTimeTB;
    protected TextBox NewsTitleTB;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!IsPostBack)
            {
                // The time is set only on the first request, so a time the user edits survives
                // later postbacks.
                NewsTimeTB.Text = System.DateTime.Now.ToString();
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
            renmevanModel.News news = new renmevanModel.News();
            news.n_author = NewsAuthorTB.Text;
            // The body is read from the posted form field news_ue rather than from a server
            // control.
            news.n_content = Request.Form["news_ue"].ToString();
            if (news.n_content == string.Empty)
            {
                belriRen.renmevanJs.jsMsg("资讯内容不能为空，请重新输入！");
            }
            else
            {
                // int.Parse throws on an empty or non-numeric reader count, and in that case
                // nothing is saved or logged.
                news.n_reader = int.Parse(NewsNumTB.Text);
                news.n_time = NewsTimeTB.Text;
                news.n_title = NewsTitleTB.Text;
                news.n_key = belriRen.renmevanStr.getLenStr(80, NewsKeyTB.Text);
                news.n_description = belriRen.renmevanStr.getLenStr(100, NewsDescriptionTB.Text);
                // The log entry is created only after makeNews returns, so an insert that throws
                // leaves no success entry.
                pririVex.newsDAL.makeNews(news);
                renmevanModel.log log = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功发布一条站长资讯信息！");
                pririVex.logDAL.make(log);
                Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listnews.aspx&msg=成功发布一条站长资讯信息。'</script>");
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void CancelPublishBtn_Click(object sender, EventArgs e)
    {
        Response.Redirect("listnews.aspx", true);
    }
}
