/*
 * Serves the admin home frame. When both session entries exist, it builds the page title from the
 * seo "title" content. Otherwise it sends the parent frame to skip.aspx as overdue.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_index : Page
{
    public static string a_name;
    public static string a_cipher;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            Title = "欢迎使用" + pririVex.seoDAL.getContentbyName("title")+"后台管理系统";
        }
        else 
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
