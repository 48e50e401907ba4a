/*
 * Admin page whose buttons each call one or more belriRen.renmevanHtml generators and then report,
 * in the htmlstep_lit literal, the wall-clock time those calls took. Page_Load shows a starting
 * prompt on first load. If either sesExist check fails, it instead redirects the parent window and
 * ends the response. Each click handler resets handleResult, records DateTime.Now before and after
 * its calls, and writes a two-line result. The handlers themselves make no sesExist check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_makehtml : System.Web.UI.Page
{
    /// <summary>
    /// Every handler rebuilds this from empty, so it never carries text over from an earlier click.
    /// It is only seen once assigned to htmlstep_lit.
    /// </summary>
    public string handleResult;

    protected Literal htmlstep_lit;
    protected Button IndexBtn;
    protected Button updateBtn;
    protected Button news_btn;
    protected Button ourBtn;
    protected Button all_btn;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // 验证用户合法性
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!Page.IsPostBack)
            {
                // 页面第一执行时
                handleResult = "您还没有进行任何操作！<br />请点击相应的按钮进行生成操作。";
                this.htmlstep_lit.Text = handleResult;
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
            // Response.End stops the request right after the script, so the rest of the page is
            // not processed or rendered when either value is missing.
            Response.End();
        }
    }
    
    /// <summary>
    /// 生成并更新首页
    /// </summary>
    protected void IndexBtn_Click(object sender, EventArgs e)
    {
        handleResult = string.Empty;

        // 获取生成开始时间
        DateTime start = DateTime.Now;
        belriRen.renmevanHtml.htmlIndex();
        // 获取生成结束时间
        DateTime end = DateTime.Now;

        handleResult += "恭喜！操作全部完成。<br />";
        // The difference is a TimeSpan, so 1.5 seconds prints as 00:00:01.5000000. It covers only
        // the generator calls, not the rest of the page's processing.
        handleResult += "此次生成操作共用时：<b style='color:Red;'>" + (end - start).ToString() + "</b><br />";
        this.htmlstep_lit.Text = handleResult;

    }
    /// <summary>
    /// 生成并更新公司简介、企业文化
    /// </summary>
    protected void ourBtn_Click(object sender, EventArgs e)
    {
        handleResult = string.Empty;

        // 获取生成开始时间
        DateTime start = DateTime.Now;
        belriRen.renmevanHtml.htmlOur();
        // 获取生成结束时间
        DateTime end = DateTime.Now;

        handleResult += "恭喜！操作全部完成。<br />";
        handleResult += "此次生成操作共用时：<b style='color:Red;'>" + (end - start).ToString() + "</b><br />";
        this.htmlstep_lit.Text = handleResult;
    }
    /// <summary>
    /// 生成并更新友情连接
    /// </summary>
    protected void updateBtn_Click(object sender, EventArgs e)
    {
        handleResult = string.Empty;

        // 获取生成开始时间
        DateTime start = DateTime.Now;
        belriRen.renmevanHtml.htmlLc();
        // 获取生成结束时间
        DateTime end = DateTime.Now;

        handleResult += "恭喜！操作全部完成。<br />";
        handleResult += "此次生成操作共用时：<b style='color:Red;'>" + (end - start).ToString() + "</b><br />";
        this.htmlstep_lit.Text = handleResult;
    }
    /// <summary>
    /// 生成并更新所有静态页面
    /// </summary>
    protected void all_btn_Click(object sender, EventArgs e)
    {
        handleResult = string.Empty;

        // 获取生成开始时间
        DateTime start = DateTime.Now;
        
        // Runs all five generators one after another in a fixed order: index, our, link, news,
        // then news index. An exception in any call stops the remaining calls, and the result
        // lines are never written.
        belriRen.renmevanHtml.htmlIndex();
        belriRen.renmevanHtml.htmlOur();
        belriRen.renmevanHtml.htmlLc();

        belriRen.renmevanHtml.htmlNews();
        belriRen.renmevanHtml.htmlNewsIndex();
        // 获取生成结束时间
        DateTime end = DateTime.Now;

        handleResult += "恭喜！操作全部完成。<br />";
        handleResult += "此次生成操作共用时：<b style='color:Red;'>" + (end - start).ToString() + "</b><br />";
        this.htmlstep_lit.Text = handleResult;
    }
    /// <summary>
    /// 生成并更新新闻
    /// </summary>
    protected void news_btn_Click(object sender, EventArgs e)
    {
        handleResult = string.Empty;

        // 获取生成开始时间
        DateTime start = DateTime.Now;
        
        belriRen.renmevanHtml.htmlNews();
        // The news index is generated after the news pages, the same order all_btn_Click uses.
        belriRen.renmevanHtml.htmlNewsIndex();
        // 获取生成结束时间
        DateTime end = DateTime.Now;

        handleResult += "恭喜！操作全部完成。<br />";
        handleResult += "此次生成操作共用时：<b style='color:Red;'>" + (end - start).ToString() + "</b><br />";
        this.htmlstep_lit.Text = handleResult;
    }
}
