/*
 * Checks only that both session values exist. When either is missing, a script sends the parent
 * frame to skip.aspx with type=overdue; otherwise the page renders with no server work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using belriRen;
using System.Data.SqlClient;

public partial class admin_left : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
