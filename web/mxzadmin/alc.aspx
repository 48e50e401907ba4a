<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzadmin_alc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加链接类别</title></head>
<body>
    <form id="form1" runat="server">
        <h2>添加链接类别</h2>
        <p>类别名称：<asp:TextBox ID="lc_name_tb" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="lc_name_tb" ErrorMessage="类别名称不能为空" Display="Dynamic" /></p>
        <p>类别别名：<asp:TextBox ID="lc_key_tb" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="lc_key_tb" ErrorMessage="类别别名不能为空" Display="Dynamic" /></p>
        <p>类别说明：<asp:TextBox ID="lc_desc_tb" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="lc_desc_tb" ErrorMessage="类别说明不能为空" Display="Dynamic" /></p>
        <p>序号：<asp:TextBox ID="lc_order_tb" runat="server" Text="0" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="lc_order_tb" ErrorMessage="序号不能为空" Display="Dynamic" /></p>
        <p>父类别：<asp:TextBox ID="lc_parent_tb" runat="server" Text="0" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="lc_parent_tb" ErrorMessage="父类别不能为空" Display="Dynamic" /></p>
        <p><asp:Button ID="YesPublishBtn" runat="server" Text="添加" OnClick="YesPublishBtn_Click" /> <asp:Button ID="CancelPublishBtn" runat="server" Text="返回" OnClick="CancelPublishBtn_Click" CausesValidation="false" /></p>
    </form>
</body>
</html>
