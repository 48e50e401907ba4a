/*
 * Shows a list page whose banner_rep repeater is bound, on the first request only, to the result
 * of pririVex.imagesDAL.getToDs via repeaterDataBind. If either sesExist check fails, it instead
 * writes a script that sends the parent window to skip.aspx with type=overdue.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_listimages : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected Repeater banner_rep;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!Page.IsPostBack)
            {
                belriRen.renmevanData.repeaterDataBind(this.banner_rep, pririVex.imagesDAL.getToDs());
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
