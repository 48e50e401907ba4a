<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzadmin_login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
    <form id="form1" runat="server">
        <h1>管理员登录</h1>
        <p>账号：<asp:TextBox ID="a_name_tb" runat="server" /></p>
        <p>密码：<asp:TextBox ID="a_cipher_tb" runat="server" TextMode="Password" /></p>
        <p>验证码：<asp:TextBox ID="mxzcheckcode_tb" runat="server" /> <img src="mxzcheckcode.aspx" alt="验证码" /></p>
        <p><asp:Label ID="error_lb" runat="server" ForeColor="Red" /></p>
        <p><asp:Button ID="login_btn" runat="server" Text="登录" OnClick="login_btn_Click" /></p>
        <p><asp:Label ID="poweredby" runat="server" /></p>
    </form>
</body>
</html>
