/*
 * Edits nine site-wide text settings, each stored under a fixed name such as "title" or "msgtip".
 * On first load every setting is read into its box with seoDAL.getContentbyName. Update writes
 * every box back under the same name through seoDAL.updatebyName and then logs once.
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

public partial class mxzadmin_seo : System.Web.UI.Page
{
    protected TextBox s_attachment_tb;
    protected TextBox s_desc_tb;
    protected TextBox s_key_tb;
    protected TextBox s_msgtip_tb;
    protected TextBox s_name_tb;
    protected TextBox s_subtitle_tb;
    protected TextBox s_title_tb;
    protected TextBox s_tplsurl_tb;
    protected TextBox s_url_tb;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
            // Loads only on the first request, so on postback the boxes keep what the user typed
            // for Update to read.
            if (!IsPostBack)
            {
                s_name_tb.Text = seoDAL.getContentbyName("name");
                s_title_tb.Text = seoDAL.getContentbyName("title");
                s_subtitle_tb.Text = seoDAL.getContentbyName("subtitle");
                s_desc_tb.Text = seoDAL.getContentbyName("desc");
                s_key_tb.Text = seoDAL.getContentbyName("key");
                s_url_tb.Text = seoDAL.getContentbyName("url");
                s_tplsurl_tb.Text = seoDAL.getContentbyName("tplsurl");
                s_attachment_tb.Text = seoDAL.getContentbyName("attachment");
                s_msgtip_tb.Text = seoDAL.getContentbyName("msgtip");
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void UpdateBtn_Click(object sender, EventArgs e)
    {
        if (renmevanData.sesExist("renmevan9x_a_type") && renmevanData.sesExist("renmevan9x_a_name"))
        {
            // Each setting is written by its own call, and all nine are written even when
            // unchanged. These name strings must match the ones read in Page_Load.
            seoDAL.updatebyName("name", s_name_tb.Text);
            seoDAL.updatebyName("title", s_title_tb.Text);
            seoDAL.updatebyName("subtitle", s_subtitle_tb.Text);
            seoDAL.updatebyName("desc", s_desc_tb.Text);
            seoDAL.updatebyName("key", s_key_tb.Text);
            seoDAL.updatebyName("url", s_url_tb.Text);
            seoDAL.updatebyName("tplsurl", s_tplsurl_tb.Text);
            seoDAL.updatebyName("attachment", s_attachment_tb.Text);
            seoDAL.updatebyName("msgtip", s_msgtip_tb.Text);
            log l = new log(renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "更新网站的基本信息！");
            logDAL.make(l);
            // skip.aspx is told to come back to seo.aspx, which then shows the newly saved values.
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=seo.aspx&msg=成功更新网站的基本信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void CancelModifyBtn_Click(object sender, EventArgs e)
    {
        // Loading seo.aspx this way is a new request rather than a postback, so the boxes are
        // filled again from storage and unsaved edits are dropped.
        Response.Write("<script>window.location.href='seo.aspx'</script>");
    }
}
