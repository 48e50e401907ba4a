<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_modifymsg" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>查看留言</title></head>
<body>
    <form id="form1" runat="server">
        <h2>查看留言</h2>
        <p>ID：<asp:TextBox ID="m_id_tb" runat="server" ReadOnly="true" /></p>
        <p>称呼：<asp:TextBox ID="m_user_tb" runat="server" /></p>
        <p>类型：<asp:TextBox ID="m_type_tb" runat="server" /></p>
        <p>标题：<asp:TextBox ID="m_title_tb" runat="server" /></p>
        <p>内容：<asp:TextBox ID="m_content_tb" runat="server" TextMode="MultiLine" Rows="6" /></p>
        <p>电话：<asp:TextBox ID="m_tel_tb" runat="server" /></p>
        <p>邮箱：<asp:TextBox ID="m_email_tb" runat="server" /></p>
        <p>QQ：<asp:TextBox ID="m_qq_tb" runat="server" /></p>
        <p>时间：<asp:TextBox ID="m_time_tb" runat="server" /></p>
        <p><asp:Button ID="DeleteThisBtn" runat="server" Text="删除" OnClick="DeleteThisBtn_Click" /> <a href="listmsg.aspx">返回</a></p>
    </form>
</body>
</html>
