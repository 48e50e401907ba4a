/*
 * Lists news items 15 per page in ShowAllNewsR, either all of them or only those matching a search
 * key. CurrentPageLB holds the page being shown and PageCountLB the total. Each pager handler
 * first changes CurrentPageLB, then calls AllNewsPaged or SearchNewsPaged, which pass the
 * repeater, labels and pager buttons to renmevanData.paged. LBtnFlag, kept in view state, records
 * which list is showing, so paging stays within a search. Without the session keys, the response
 * ends after the overdue script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_listnews : System.Web.UI.Page
{
    protected Label CurrentPageLB;
    protected LinkButton DeleteAllLBtn;
    protected LinkButton FirstLBtn;
    protected LinkButton LastLBtn;
    protected LinkButton NextLBtn;
    protected Label PageCountLB;
    protected LinkButton PreLBtn;
    protected TextBox SearchTB;
    protected Repeater ShowAllNewsR;

    public bool LBtnFlag
    {
        // Falls back to true, meaning the unfiltered list, when view state has no entry yet, as on
        // the first request.
        get { return (bool)(ViewState["LBtnFlag"] ?? true); }
        set { ViewState["LBtnFlag"] = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            // Sessions whose type equals renmevanStr.getCommon() get the delete-all button
            // disabled. This check runs on every request, not only the first.
            if (belriRen.renmevanData.sesGetValue("renmevan9x_a_type") == belriRen.renmevanStr.getCommon())
            {
                DeleteAllLBtn.Enabled = false;
            }
            if (!IsPostBack)
            {
                AllNewsPaged();
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
            Response.End();
        }
    }
    protected void SearchBtn_Click(object sender, EventArgs e)
    {
        // An empty box returns at once, so the list shown and LBtnFlag stay as they were.
        if (SearchTB.Text == string.Empty)
        {
            return;
        }
        // CurrentPageLB is not reset here, so a search made while page 3 is shown asks paged for
        // page 3 of the results.
        LBtnFlag = false;
        SearchNewsPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
    }
    public void AllNewsPaged()
    {
        // The first argument picks the list ("news" or "searchnews") and the second carries the
        // key; null means no filter.
        belriRen.renmevanData.paged("news", null, int.Parse(CurrentPageLB.Text), 15, ShowAllNewsR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    public void SearchNewsPaged(string _key)
    {
        belriRen.renmevanData.paged("searchnews", _key, int.Parse(CurrentPageLB.Text), 15, ShowAllNewsR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    protected void FirstLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = "1";
        if (LBtnFlag)
        {
            AllNewsPaged();
        }
        else
        {
            // The key is read again from SearchTB on every page change, so text typed without
            // pressing search becomes the filter on the next pager click.
            SearchNewsPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void PreLBtn_Click(object sender, EventArgs e)
    {
        // Only the label text changes here, e.g. "4" becomes "3"; this method checks no lower
        // bound.
        CurrentPageLB.Text = Convert.ToString(int.Parse(CurrentPageLB.Text) - 1);
        if (LBtnFlag)
        {
            AllNewsPaged();
        }
        else
        {
            SearchNewsPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void NextLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = Convert.ToString(int.Parse(CurrentPageLB.Text) + 1);
        if (LBtnFlag)
        {
            AllNewsPaged();
        }
        else
        {
            SearchNewsPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void LastLBtn_Click(object sender, EventArgs e)
    {
        // Copies the total page count, so with PageCountLB showing "7" the list asks for page 7.
        CurrentPageLB.Text = PageCountLB.Text;
        if (LBtnFlag)
        {
            AllNewsPaged();
        }
        else
        {
            SearchNewsPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void DeleteAllLBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            // deleteNews takes no arguments. After it, one log entry is written and skip.aspx is
            // sent back to listnews.aspx to reload the list.
            pririVex.newsDAL.deleteNews();
            renmevanModel.log renmevanLog = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功删除了所有站长资讯信息！");
            pririVex.logDAL.make(renmevanLog);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listnews.aspx&msg=请求删除所有站长信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
