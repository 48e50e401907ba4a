<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_modifycipher" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改密码</title></head>
<body>
    <form id="form1" runat="server">
        <h2>修改密码</h2>
        <p>账号：<asp:TextBox ID="AdminNameTB" runat="server" ReadOnly="true" /></p>
        <p>原密码：<asp:TextBox ID="AdminOldCipherTB" runat="server" TextMode="Password" /></p>
        <p>新密码：<asp:TextBox ID="AdminReNewCipherTB" runat="server" TextMode="Password" /></p>
        <p><asp:Label ID="oldciphererror_lb" runat="server" Visible="false" ForeColor="Red" Text="原密码错误，请重新输入。" /></p>
        <p><asp:Button ID="SaveModifyBtn" runat="server" Text="保存" OnClick="SaveModifyBtn_Click" /> <asp:Button ID="CancelModifyBtn" runat="server" Text="取消" OnClick="CancelModifyBtn_Click" /></p>
    </form>
</body>
</html>
