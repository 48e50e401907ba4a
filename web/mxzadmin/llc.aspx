<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzadmin_llc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>链接类别列表</title></head>
<body>
    <form id="form1" runat="server">
        <h2>链接类别列表</h2>
        <p><asp:TextBox ID="SearchTB" runat="server" /> <asp:Button ID="SearchBtn" runat="server" Text="搜索" OnClick="SearchBtn_Click" /></p>
        <table>
            <asp:Repeater ID="ShowAllMsgR" runat="server">
                <HeaderTemplate><tr><th>ID</th><th>名称</th><th>别名</th><th>序号</th><th>父类别</th></tr></HeaderTemplate>
                <ItemTemplate><tr><td><%# Eval("lc_id") %></td><td><a href="mlc.aspx?lc_id=<%# Eval("lc_id") %>"><%# Eval("lc_name") %></a></td><td><%# Eval("lc_key") %></td><td><%# Eval("lc_order") %></td><td><%# Eval("lc_parent") %></td></tr></ItemTemplate>
            </asp:Repeater>
        </table>
        <p>
            <asp:LinkButton ID="FirstLBtn" runat="server" Text="首页" OnClick="FirstLBtn_Click" />
            <asp:LinkButton ID="PreLBtn" runat="server" Text="上一页" OnClick="PreLBtn_Click" />
            <asp:LinkButton ID="NextLBtn" runat="server" Text="下一页" OnClick="NextLBtn_Click" />
            <asp:LinkButton ID="LastLBtn" runat="server" Text="尾页" OnClick="LastLBtn_Click" />
            第<asp:Label ID="CurrentPageLB" runat="server" Text="1" />页 / 共<asp:Label ID="PageCountLB" runat="server" />页
            <asp:LinkButton ID="DeleteAllLBtn" runat="server" Text="删除全部" OnClick="DeleteAllLBtn_Click" />
        </p>
    </form>
</body>
</html>
