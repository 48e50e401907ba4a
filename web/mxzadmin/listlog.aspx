<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_listlog" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>系统日志</title></head>
<body>
    <form id="form1" runat="server">
        <h2>系统日志</h2>
        <p><asp:TextBox ID="SearchTB" runat="server" /> <asp:Button ID="SearchBtn" runat="server" Text="搜索" OnClick="SearchBtn_Click" /></p>
        <table>
            <asp:Repeater ID="ShowAllLogR" runat="server">
                <HeaderTemplate><tr><th>ID</th><th>管理员</th><th>时间</th><th>IP</th><th>操作</th></tr></HeaderTemplate>
                <ItemTemplate><tr><td><%# Eval("l_id") %></td><td><%# Eval("l_admin") %></td><td><%# Eval("l_time") %></td><td><%# Eval("l_ip") %></td><td><%# Eval("l_done") %></td></tr></ItemTemplate>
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
