/*
 * Lists the activity log 14 rows per page, showing either every entry or only those matching a
 * search key, and lets an allowed admin delete all entries. CurrentPageLB holds the page number.
 * LBtnFlag, kept in ViewState, records whether the last listing was the full log or a search. Each
 * of the First, Pre, Next and Last handlers sets the page number and then repeats the same kind of
 * listing. Both kinds of listing go through renmevanData.paged, which is handed the repeater, the
 * page-count label and the four link buttons.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_listlog : Page   
{
    protected Label CurrentPageLB;
    protected LinkButton DeleteAllLBtn;
    protected LinkButton FirstLBtn;
    protected LinkButton LastLBtn;
    protected LinkButton NextLBtn;
    protected Label PageCountLB;
    protected LinkButton PreLBtn;
    protected TextBox SearchTB;
    protected Repeater ShowAllLogR;

    /// <summary>
    /// Returns true when ViewState holds no value, which means the full list; only a non-empty
    /// search sets it to false.
    /// </summary>
    public bool LBtnFlag
    {
        get { return (bool)(ViewState["LBtnFlag"] ?? true); }
        set { ViewState["LBtnFlag"] = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!IsPostBack)
            {
                // This check runs only on the first request; when sesIsCadmin holds for the stored
                // type, delete-all is disabled.
                if (belriRen.renmevanData.sesIsCadmin("renmevan9x_a_type"))
                {
                    DeleteAllLBtn.Enabled = false;
                }
                logPaged();
            }
        }
        else 
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
            // Response.End stops the request here, so no click handler runs for a visitor without
            // the session entries.
            Response.End();
        }
    }
    protected void SearchBtn_Click(object sender, EventArgs e)
    {
        // An empty box switches back to the full list at whatever page CurrentPageLB still shows.
        if (SearchTB.Text == string.Empty)
        {
            LBtnFlag = true;
            logPaged();
            return;
        }
        LBtnFlag = false;                      
        // The key goes through sqlInjection and Trim, and every pager handler repeats that exact
        // step so paging stays on the same search.
        searchLogPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
    }
    #region 分页
    public void logPaged()
    {
        // The key is null for the unfiltered "log" source; searchLogPaged passes its key with the
        // "searchlog" source instead.
        belriRen.renmevanData.paged("log", null, int.Parse(CurrentPageLB.Text), 14, ShowAllLogR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    public void searchLogPaged(string _key)
    {
        belriRen.renmevanData.paged("searchlog", _key, int.Parse(CurrentPageLB.Text), 14, ShowAllLogR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    protected void FirstLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = "1";
        if (LBtnFlag == true)
        {
            logPaged();
        }
        else 
        {
            searchLogPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void PreLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = Convert.ToString(int.Parse(CurrentPageLB.Text) -1);
        if (LBtnFlag == true)
        {
            logPaged();
        }
        else 
        {
            searchLogPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void NextLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = Convert.ToString(int.Parse(CurrentPageLB.Text) + 1);
        if (LBtnFlag == true)
        {
            logPaged();
        }
        else 
        {
            searchLogPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void LastLBtn_Click(object sender, EventArgs e)
    {
        // The Last button copies the page-count label, so it depends on the count written by the
        // previous paged call.
        CurrentPageLB.Text = PageCountLB.Text;
        if (LBtnFlag == true)
        {
            logPaged();
        }
        else 
        {
            searchLogPaged(belriRen.renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    #endregion
    protected void DeleteAllLBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            // The log is cleared before the new entry is made, so the deletion record is kept.
            pririVex.logDAL.delete();            
            renmevanModel.log log = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功删除了所有日志信息！");
            pririVex.logDAL.make(log);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listlog.aspx&msg=恭喜！您已经删除所有了日志信息。'</script>");
        }
        else 
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }        
    }
}
