<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzadmin_mlink" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改链接</title></head>
<body>
    <form id="form1" runat="server">
        <h2>修改链接</h2>
        <p>ID：<asp:TextBox ID="l_id_tb" runat="server" ReadOnly="true" /></p>
        <p>名称：<asp:TextBox ID="l_name_tb" runat="server" /></p>
        <p>网址：<asp:TextBox ID="l_url_tb" runat="server" Text="http://" /></p>
        <p>类别：<asp:DropDownList ID="l_lcid_ddl" runat="server" /></p>
        <p>序号：<asp:TextBox ID="l_order_tb" runat="server" Text="0" /></p>
        <p>时间：<asp:TextBox ID="l_date_tb" runat="server" /></p>
        <p>rel：<asp:DropDownList ID="l_rel_ddl" runat="server"><asp:ListItem Value=""> </asp:ListItem><asp:ListItem Value="nofollow">nofollow</asp:ListItem><asp:ListItem Value="external">external</asp:ListItem></asp:DropDownList></p>
        <p>打开方式：<asp:DropDownList ID="l_opener_ddl" runat="server"><asp:ListItem Value="_blank">_blank</asp:ListItem><asp:ListItem Value="_self">_self</asp:ListItem></asp:DropDownList></p>
        <p>说明：<asp:TextBox ID="l_title_tb" runat="server" /></p>
        <p>审核：<asp:DropDownList ID="l_audit_ddl" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:DropDownList></p>
        <p>推荐：<asp:DropDownList ID="l_tj_ddl" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:DropDownList></p>
        <p>颜色：<asp:DropDownList ID="l_color_ddl" runat="server"><asp:ListItem Value="black">black</asp:ListItem><asp:ListItem Value="red">red</asp:ListItem><asp:ListItem Value="blue">blue</asp:ListItem><asp:ListItem Value="green">green</asp:ListItem></asp:DropDownList></p>
        <p><asp:Button ID="SaveModifyBtn" runat="server" Text="保存" OnClick="SaveModifyBtn_Click" /> <asp:Button ID="CancelModifyBtn" runat="server" Text="返回" OnClick="CancelModifyBtn_Click" /> <asp:Button ID="DeleteThisBtn" runat="server" Text="删除" OnClick="DeleteThisBtn_Click" /></p>
    </form>
</body>
</html>
