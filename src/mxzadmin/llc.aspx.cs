/*
 * Lists link categories 15 per page in ShowAllMsgR, either all of them or only those matching a
 * search key. CurrentPageLB holds the current page and PageCountLB the total. Every pager handler
 * changes CurrentPageLB first, then calls lcPaged or searchLcPaged, which pass the repeater,
 * labels and buttons to renmevanData.paged. lBtnFlag, stored in view state, decides which of the
 * two is used, so paging stays inside a search until a new search is made. A missing session key
 * ends the response after the overdue script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_llc : System.Web.UI.Page
{
    protected Label CurrentPageLB;
    protected LinkButton DeleteAllLBtn;
    protected LinkButton FirstLBtn;
    protected LinkButton LastLBtn;
    protected LinkButton NextLBtn;
    protected Label PageCountLB;
    protected LinkButton PreLBtn;
    protected TextBox SearchTB;
    protected Repeater ShowAllMsgR;

    public bool lBtnFlag
    {
        // Falls back to true, the full list, when view state holds no value yet.
        get { return (bool)(ViewState["lBtnFlag"] ?? true); }
        set { ViewState["lBtnFlag"] = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!IsPostBack)
            {
                // Disabled only on the first request; the control's Enabled value is kept in view
                // state across later postbacks.
                if (belriRen.renmevanData.sesIsCadmin("renmevan9x_a_type"))
                {
                    DeleteAllLBtn.Enabled = false;
                }
                lcPaged();
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
            // Response.End stops the page right after the script, so no later stage of the
            // request, including a button handler, runs.
            Response.End();
        }
    }
    protected void SearchBtn_Click(object sender, EventArgs e)
    {
        // Unlike a typed key, an empty box returns to the full list by setting lBtnFlag back to
        // true.
        if (SearchTB.Text == string.Empty)
        {
            lBtnFlag = true;
            lcPaged();
        }
        else
        {
            lBtnFlag = false;
            // The page number in CurrentPageLB is kept, so the search asks for the page currently
            // shown.
            searchLcPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    public void lcPaged()
    {
        // "lc" with a null key asks paged for the unfiltered category list; searchLcPaged passes
        // "searchlc" and the key.
        belriRen.renmevanData.paged("lc", null, int.Parse(CurrentPageLB.Text), 15, ShowAllMsgR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    public void searchLcPaged(string _key)
    {
        belriRen.renmevanData.paged("searchlc", _key, int.Parse(CurrentPageLB.Text), 15, ShowAllMsgR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    protected void FirstLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = "1";
        if (lBtnFlag)
        {
            lcPaged();
        }
        else
        {
            // The key comes from SearchTB again on each pager click rather than from a stored
            // value.
            searchLcPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void PreLBtn_Click(object sender, EventArgs e)
    {
        // Only the label changes, e.g. "2" becomes "1"; this method checks no lower bound.
        CurrentPageLB.Text = Convert.ToString(int.Parse(CurrentPageLB.Text) - 1);
        if (lBtnFlag)
        {
            lcPaged();
        }
        else
        {
            searchLcPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void NextLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = Convert.ToString(int.Parse(CurrentPageLB.Text) + 1);
        if (lBtnFlag)
        {
            lcPaged();
        }
        else
        {
            searchLcPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void LastLBtn_Click(object sender, EventArgs e)
    {
        // Copies the page count, so with PageCountLB showing "5" the next request is for page 5.
        CurrentPageLB.Text = PageCountLB.Text;
        if (lBtnFlag)
        {
            lcPaged();
        }
        else
        {
            searchLcPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void DeleteAllLBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            // lcDAL.delete is called with no arguments. After it, one log entry is written and
            // skip.aspx returns to llc.aspx.
            pririVex.lcDAL.delete();
            renmevanModel.log renmevanLog = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功删除了所有链接类别信息！");
            pririVex.logDAL.make(renmevanLog);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=llc.aspx&msg=恭喜！您已经删除了所有链接类别信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
