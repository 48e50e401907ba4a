/*
 * Lists admin accounts fifteen per page in a Repeater, showing either the full list or the results
 * of a keyword search, with first, previous, next and last links. lBtnFlag, kept in ViewState,
 * remembers which list the links page through, and CurrentPageLB's text holds the page number
 * between postbacks. Each handler sets the page number first and then calls adminPaged or
 * searchAdminPaged, and both of these pass that number to renmevanData.paged.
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

public partial class mxzadmin_listadmin : System.Web.UI.Page
{
    protected Label CurrentPageLB;
    protected LinkButton FirstLBtn;
    protected LinkButton LastLBtn;
    protected LinkButton NextLBtn;
    protected Label PageCountLB;
    protected LinkButton PreLBtn;
    protected TextBox SearchTB;
    protected Repeater ShowAllMsgR;

    /// <summary>
    /// 这个变量用于控制上一条，下一条，列表中前5条，后5条的查询类型。
    /// True，代表查询当前列表。
    /// false，代表查询搜索出来的列表。
    /// </summary>
    public bool lBtnFlag
    {
        // With no stored value, the null-coalescing default gives true, so a fresh page pages
        // through the full list.
        get { return (bool)(ViewState["lBtnFlag"] ?? true); }
        set { ViewState["lBtnFlag"] = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!IsPostBack)
            {
                adminPaged();
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
            // Response.End stops the request here, so no click handler runs for a visitor without
            // both session values.
            Response.End();
        }
    }
    /// <summary>
    /// 提交搜索命令控件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void SearchBtn_Click(object sender, EventArgs e)
    {
        // An empty box switches back to the full list. The page number is left as it is, so
        // whichever list is chosen opens at the page already shown.
        if (SearchTB.Text == string.Empty)
        {
            lBtnFlag = true;
            adminPaged();
        }
        else
        {
            lBtnFlag = false;
            searchAdminPaged(renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    /// <summary>
    /// 列出所有管理员信息，进行了分页操作。
    /// </summary>
    public void adminPaged()
    {
        // The first argument picks the list and the second carries the search key, which is null
        // for the full list. paged also gets the page number, a page size of 15, the Repeater, the
        // page-count label and the four links.
        renmevanData.paged("admin", null, Int32.Parse(this.CurrentPageLB.Text), 15, ShowAllMsgR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    /// <summary>
    /// 列出搜索出来的管理员信息，进行了分页操作。
    /// </summary>
    /// <param name="_key">搜索的关键字</param>
    public void searchAdminPaged(string _key)
    {
        renmevanData.paged("searchadmin", _key, Int32.Parse(this.CurrentPageLB.Text), 15, ShowAllMsgR, PageCountLB, FirstLBtn, PreLBtn, NextLBtn, LastLBtn);
    }
    protected void FirstLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = "1";
        if (lBtnFlag)
        {
            adminPaged();
        }
        else
        {
            // In search mode, every paging click re-reads SearchTB, so text edited without
            // pressing search becomes the key.
            searchAdminPaged(renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void PreLBtn_Click(object sender, EventArgs e)
    {
        // The new page number is computed from the label text; for example, 3 becomes 2. Next adds
        // one in the same way.
        CurrentPageLB.Text = Convert.ToString(Int32.Parse(CurrentPageLB.Text) - 1);
        if (lBtnFlag)
        {
            adminPaged();
        }
        else
        {
            searchAdminPaged(renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void NextLBtn_Click(object sender, EventArgs e)
    {
        CurrentPageLB.Text = Convert.ToString(Int32.Parse(CurrentPageLB.Text) + 1);
        if (lBtnFlag)
        {
            adminPaged();
        }
        else
        {
            searchAdminPaged(renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void LastLBtn_Click(object sender, EventArgs e)
    {
        // The page-count label text, for example "7", becomes the current page before loading.
        CurrentPageLB.Text = this.PageCountLB.Text;
        if (lBtnFlag)
        {
            adminPaged();
        }
        else
        {
            searchAdminPaged(renmevanStr.sqlInjection(SearchTB.Text).Trim());
        }
    }
    protected void DeleteAllLBtn_Click(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name") && !renmevanData.sesIsCadmin("renmevan9x_a_type"))
        {
            // Clears all messages through msgDAL.delete and logs the action under the session name
            // and client address. skip.aspx then goes on to listmsg.aspx. Here sesIsCadmin must be
            // false for the session type.
            msgDAL.delete();
            log l = new log(renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功删除了所有留言信息！");
            logDAL.make(l);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listmsg.aspx&msg=恭喜！您已经删除了所有留言信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
