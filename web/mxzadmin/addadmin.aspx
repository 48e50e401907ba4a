<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzadmin_addadmin" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加管理员</title></head>
<body>
    <form id="form1" runat="server">
        <h2>添加管理员</h2>
        <p>账号：<asp:TextBox ID="a_name_tb" runat="server" /></p>
        <p>密码：<asp:TextBox ID="a_cipher_tb" runat="server" TextMode="Password" /></p>
        <p>类型：<asp:DropDownList ID="a_type_ddl" runat="server"><asp:ListItem Value="s">高级管理员</asp:ListItem><asp:ListItem Value="c">普通管理员</asp:ListItem></asp:DropDownList></p>
        <p><asp:Button ID="YesPublishBtn" runat="server" Text="添加" OnClick="YesPublishBtn_Click" /> <asp:Button ID="CancelPublishBtn" runat="server" Text="返回" OnClick="CancelPublishBtn_Click" /></p>
    </form>
</body>
</html>
