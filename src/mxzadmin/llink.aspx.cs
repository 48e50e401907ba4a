/*
 * Lists links 15 rows per page, either all links or those matching a search key, and offers a
 * delete-all action. It follows the log page's pattern, with CurrentPageLB holding the page number
 * and LBtnFlag in ViewState choosing between the full list and the search for each pager button.
 * Both listings are passed to renmevanData.paged. Unlike the log page, delete-all is disabled on
 * every request when the stored type equals getCommon(). An empty search leaves the current
 * listing as it is.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_llink : Page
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
        get { return (bool)(ViewState["LBtnFlag"] ?? true); }
        set { ViewState["LBtnFlag"] = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            // This runs on postbacks as well, so the button is disabled again on each request for
            // that type.
            if (belriRen.renmevanData.sesGetValue("renmevan9x_a_type") == belriRen.renmevanStr.getCommon())
            {
                DeleteAllLBtn.Enabled = false;
            }
            if (!IsPostBack)
            {
                allLinkPaged();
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
        if (SearchTB.Text == string.Empty)
        {
            // An empty search returns without re-listing, so LBtnFlag and the rows on screen stay
            // unchanged.
            return;
        }
        LBtnFlag = false;        
        // A new search does not reset CurrentPageLB. For example, from page 3 of the full list,
        // paged is asked for page 3 of the matches.
        searchLinkPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
    }
    #region 分页
    public void allLinkPaged()
    {
        belriRen.renmevanData.paged("link", null, int.Parse(CurrentPageLB.Text), 15, ShowAllNewsR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    public void searchLinkPaged(string _key)
    {
        // This uses the "searchlink" source with the cleaned key and the same page size of 15 as
        // allLinkPaged.
        belriRen.renmevanData.paged("searchlink", _key, int.Parse(CurrentPageLB.Text), 15, ShowAllNewsR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    protected void FirstLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = "1";
        if (LBtnFlag == true)
        {
            allLinkPaged();
        }
        else 
        {
            searchLinkPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void PreLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = Convert.ToString(int.Parse(CurrentPageLB.Text) - 1);
        if (LBtnFlag == true)
        {
            allLinkPaged();
        }
        else 
        {
            searchLinkPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void NextLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = Convert.ToString(int.Parse(CurrentPageLB.Text) + 1);
        if (LBtnFlag == true)
        {
            allLinkPaged();
        }
        else 
        {
            searchLinkPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void LastLBtn_Click(object sender, EventArgs e)
    {
        // This copies the page count shown by the last paged call.
        CurrentPageLB.Text = PageCountLB.Text;
        if (LBtnFlag == true)
        {
            allLinkPaged();
        }
        else 
        {
            searchLinkPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    #endregion
    protected void DeleteAllLBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name")) 
        {
            // The links are deleted first, and the deletion is then recorded through logDAL, not
            // linkDAL.
            pririVex.linkDAL.delete();
            renmevanModel.log log = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功删除了所有链接信息！");
            pririVex.logDAL.make(log);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=llink.aspx&msg=恭喜！您已经成功删除了所有链接信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
