/*
 * Edits or deletes one link, chosen by the l_id query-string value. On the first authorised GET,
 * the category list is bound, the link is read with linkDAL.getbyId, and each text box and
 * drop-down is filled from it. Saving builds a fresh renmevanModel.link from l_id and the form
 * values and passes it to updatebyId. Deleting calls deletebyId, logs the action and removes the
 * link's generated HTML file. Every outcome goes through skip.aspx, ending at llink.aspx, or at
 * the overdue page when a session key is missing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mxzadmin_mlink : System.Web.UI.Page
{
    protected Button DeleteThisBtn;
    protected DropDownList l_audit_ddl;
    protected DropDownList l_color_ddl;
    protected TextBox l_date_tb;
    protected TextBox l_id_tb;
    protected DropDownList l_lcid_ddl;
    protected TextBox l_name_tb;
    protected DropDownList l_opener_ddl;
    protected TextBox l_order_tb;
    protected DropDownList l_rel_ddl;
    protected TextBox l_title_tb;
    protected DropDownList l_tj_ddl;
    protected TextBox l_url_tb;

    /// <summary>
    /// Set on every request from the query string, so save and delete act on the id in the URL, not
    /// on the text in l_id_tb.
    /// </summary>
    public int l_id;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before the session check. A missing l_id throws when ToString is called on null,
        // and non-numeric text makes int.Parse throw.
        l_id = int.Parse(Request.QueryString["l_id"].ToString());
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            // Sessions whose type equals getCommon() get the delete button disabled on every
            // request.
            if (belriRen.renmevanData.sesGetValue("renmevan9x_a_type") == belriRen.renmevanStr.getCommon())
            {
                DeleteThisBtn.Enabled = false;
            }
            if (!IsPostBack)
            {
                // The category items are bound before the link is read, so the lcid loop below has
                // items to select from.
                belriRen.renmevanData.ddlDataBind(l_lcid_ddl, pririVex.lcDAL.getDsTable("select * from lc_t", "lc_t"), "lc_name", "lc_id");
                renmevanModel.link mylink = pririVex.linkDAL.getbyId(l_id);
                // When getbyId returns null, the redirect script is written and the rest of the
                // filling is skipped.
                if (mylink == null) { Response.Write("<script>window.location.href='skip.aspx?type=no&url=llink.aspx&msg=这条链接不存在。'</script>"); return; }
                l_id_tb.Text = mylink.l_id.ToString();
                l_name_tb.Text = mylink.l_name;
                l_url_tb.Text = mylink.l_url;
                l_date_tb.Text = mylink.l_date;
                // Each loop compares item values with the stored field as trimmed text and selects
                // the first match, then stops. For example, l_lcid 5 selects the item whose Value
                // is "5". With no match, the drop-down keeps its default item.
                for (int i = 0; i < l_lcid_ddl.Items.Count; i++)
                {
                    if (l_lcid_ddl.Items[i].Value == mylink.l_lcid.ToString().Trim())
                    {
                        l_lcid_ddl.Items[i].Selected = true;
                        break;
                    }
                }
                l_order_tb.Text = mylink.l_order.ToString();
                for (int i = 0; i < l_rel_ddl.Items.Count; i++)
                {
                    // l_rel and l_color are also trimmed when saved, so the values stored by this
                    // page compare equal here.
                    if (l_rel_ddl.Items[i].Value == mylink.l_rel.Trim())
                    {
                        l_rel_ddl.Items[i].Selected = true;
                        break;
                    }
                }
                for (int i = 0; i < l_color_ddl.Items.Count; i++)
                {
                    if (l_color_ddl.Items[i].Value == mylink.l_color.Trim())
                    {
                        l_color_ddl.Items[i].Selected = true;
                        break;
                    }
                }
                for (int i = 0; i < l_opener_ddl.Items.Count; i++)
                {
                    if (l_opener_ddl.Items[i].Value == mylink.l_opener.Trim())
                    {
                        l_opener_ddl.Items[i].Selected = true;
                        break;
                    }
                }
                for (int i = 0; i < l_audit_ddl.Items.Count; i++)
                {
                    if (l_audit_ddl.Items[i].Value == mylink.l_audit.ToString().Trim())
                    {
                        l_audit_ddl.Items[i].Selected = true;
                        break;
                    }
                }
                for (int i = 0; i < l_tj_ddl.Items.Count; i++)
                {
                    if (l_tj_ddl.Items[i].Value == mylink.l_tj.ToString().Trim())
                    {
                        l_tj_ddl.Items[i].Selected = true;
                        break;
                    }
                }
                l_title_tb.Text = mylink.l_title;
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void SaveModifyBtn_Click(object sender, EventArgs e)
    {
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            renmevanModel.link renmevanLink = new renmevanModel.link();
            // The id comes from the field parsed in Page_Load, so editing l_id_tb has no effect on
            // which row is updated.
            renmevanLink.l_id = l_id;
            renmevanLink.l_name = l_name_tb.Text;
            renmevanLink.l_url = l_url_tb.Text;
            // Any non-numeric order text or an empty drop-down throws before updatebyId runs,
            // leaving the row unchanged.
            renmevanLink.l_lcid = Convert.ToInt32(l_lcid_ddl.SelectedItem.Value);
            renmevanLink.l_tj = Convert.ToInt32(l_tj_ddl.SelectedItem.Value);
            renmevanLink.l_order = Convert.ToInt32(l_order_tb.Text);
            renmevanLink.l_date = l_date_tb.Text;
            renmevanLink.l_rel = l_rel_ddl.SelectedItem.Value.Trim();
            renmevanLink.l_color = l_color_ddl.SelectedItem.Value.Trim();
            renmevanLink.l_opener = l_opener_ddl.SelectedItem.Value;
            renmevanLink.l_title = l_title_tb.Text;
            renmevanLink.l_audit = Convert.ToInt32(l_audit_ddl.SelectedItem.Value);
            pririVex.linkDAL.updatebyId(renmevanLink);
            renmevanModel.log renmevanLog = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "一条企业链接更新成功！");
            pririVex.logDAL.make(renmevanLog);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=llink.aspx&msg=请求更新一条链接动态信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void CancelModifyBtn_Click(object sender, EventArgs e)
    {        
        Response.Redirect("llink.aspx", true);
    }
    protected void DeleteThisBtn_Click(object sender, EventArgs e)
    {
        // Besides the two session keys, this handler requires sesIsCadmin to be false, repeating
        // on the server the restriction shown by the disabled button.
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name") && !belriRen.renmevanData.sesIsCadmin("renmevan9x_a_type"))
        {
            pririVex.linkDAL.deletebyId(l_id);
            renmevanModel.log renmevanLog = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "成功删除一条链接！");
            pririVex.logDAL.make(renmevanLog);
            // The path is built from the id, e.g. l_id 12 gives ~/link/link_12.html. It is mapped
            // to a physical path and deleted only after the row is deleted and the log is written.
            belriRen.renmevanFile.deleteFile(Server.MapPath("~/link/link_" + l_id.ToString() + ".html"));
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=llink.aspx&msg=请求删除一条链接。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
