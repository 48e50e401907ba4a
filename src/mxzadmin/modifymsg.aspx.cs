/*
 * Shows one guest message in text boxes and lets permitted sessions delete it. m_id is parsed from
 * the query string on every request, before the session check. The first authorised GET reads the
 * message with msgDAL.getbyId and fills the boxes. It sends the browser to listmsg.aspx through
 * skip.aspx when no message is found. Deleting removes the row by m_id, logs the action and
 * returns to listmsg.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_modifymsg : System.Web.UI.Page
{
    protected Button DeleteThisBtn;
    protected TextBox m_content_tb;
    protected TextBox m_email_tb;
    protected TextBox m_id_tb;
    protected TextBox m_qq_tb;
    protected TextBox m_tel_tb;
    protected TextBox m_time_tb;
    protected TextBox m_title_tb;
    protected TextBox m_type_tb;
    protected TextBox m_user_tb;

    public int m_id;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing m_id makes int.Parse throw on null, and non-numeric text throws a format
        // error, so the page fails before any check.
        m_id = int.Parse(Request.QueryString["m_id"]);
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name"))
        {
            if (!IsPostBack)
            {
                // Disabled only on the first request; the control keeps the Enabled value through
                // view state on postbacks.
                if (belriRen.renmevanData.sesIsCadmin("renmevan9x_a_type"))
                {
                    DeleteThisBtn.Enabled = false;
                }
                renmevanModel.Message renmevanMsg = pririVex.msgDAL.getbyId(m_id);
                // A null result writes the redirect script and returns, so the boxes below are
                // left unfilled.
                if (renmevanMsg == null) { Response.Write("<script>window.location.href='skip.aspx?type=no&url=listmsg.aspx&msg=这条留言信息不存在。'</script>"); return; }
                // The id box is filled from the record for display, while deletion uses the m_id
                // field taken from the URL.
                m_id_tb.Text = renmevanMsg.Id.ToString();

                m_qq_tb.Text = renmevanMsg.QqNumber;
                m_tel_tb.Text = renmevanMsg.Telephone;
                m_time_tb.Text = renmevanMsg.m_date;
                m_title_tb.Text = renmevanMsg.m_title;
                m_email_tb.Text = renmevanMsg.m_email;
                m_content_tb.Text = renmevanMsg.m_content;
                m_type_tb.Text = renmevanMsg.m_type;
                m_user_tb.Text = renmevanMsg.m_user;
            }
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
    protected void DeleteThisBtn_Click(object sender, EventArgs e)
    {
        // Besides the two session keys, sesIsCadmin must be false, so the disabled button is also
        // enforced on the server.
        if (belriRen.renmevanData.sesExist("renmevan9x_a_type") && belriRen.renmevanData.sesExist("renmevan9x_a_name") && !belriRen.renmevanData.sesIsCadmin("renmevan9x_a_type"))
        {
            pririVex.msgDAL.deletebyId(m_id);
            renmevanModel.log renmevanLog = new renmevanModel.log(belriRen.renmevanData.sesGetValue("renmevan9x_a_name"), System.DateTime.Now, Request.UserHostAddress, "提示：成功删除一条留言信息！");
            pririVex.logDAL.make(renmevanLog);
            Response.Write("<script>window.location.href='skip.aspx?type=okhandle&url=listmsg.aspx&msg=成功删除一条留言信息。'</script>");
        }
        else
        {
            Response.Write("<script>window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'</script>");
        }
    }
}
