<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzadmin_listimages" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>切换图片</title></head>
<body>
    <form id="form1" runat="server">
        <h2>切换图片</h2>
        <table>
            <asp:Repeater ID="banner_rep" runat="server">
                <HeaderTemplate><tr><th>序号</th><th>图片</th><th>说明</th><th>标题</th><th>链接</th></tr></HeaderTemplate>
                <ItemTemplate><tr><td><a href="modifyimages.aspx?b_order=<%# Eval("i_order") %>"><%# Eval("i_order") %></a></td><td><img src="../<%# Eval("i_img") %>" alt="" height="30" /> <%# Eval("i_img") %></td><td><%# Eval("i_alt") %></td><td><%# Eval("i_title") %></td><td><%# Eval("i_url") %></td></tr></ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>
