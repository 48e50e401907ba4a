/*
 * Fills the top frame for a signed-in admin with the session name, today's date plus its weekday,
 * and three fixed external links. Without both session entries it sends the parent frame to
 * skip.aspx as overdue.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_top : Page
{
    protected Label AdminNameLB;
    protected Label DateLB;
    protected Literal brideriocnlit;
    protected Literal dhguanwanglit;
    protected Literal dhyanshilit;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            AdminNameLB.Text = belriRen.renmevanData.sesGetValue("renmevan9x_a_name");
            DateLB.Text = System.DateTime.Now.ToString("yyyy年MM月dd日");

            string[] weekdays = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
            // DayOfWeek runs from 0 for Sunday to 6 for Saturday, matching the array order; for
            // example, Wednesday is 3 and picks the fourth name.
            string weektoday = weekdays[Convert.ToInt32(System.DateTime.Now.DayOfWeek)];

            DateLB.Text = DateLB.Text + " " + weektoday;

            dhguanwanglit.Text = "<a href='http://www.cmsstudio.example/' title='站长导航官网' target='_blank'>导航官网</a>";
            dhyanshilit.Text = "<a href='http://dh.cmsstudio.example/' title='站长导航' target='_blank'>演示网址</a>";
            brideriocnlit.Text = "<a id='studiologo' href='http://www.cmsstudio.example/cms/' target='_blank' title='示例网络工作室企业建站系统'></a>";
        }
        else 
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
