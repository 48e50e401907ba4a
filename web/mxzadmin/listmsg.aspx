<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_listmsg" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>留言列表</title></head>
<body>
    <form id="form1" runat="server">
        <h2>留言列表</h2>
        <p><asp:TextBox ID="SearchTB" runat="server" /> <asp:Button ID="SearchBtn" runat="server" Text="搜索" OnClick="SearchBtn_Click" /></p>
        <table>
            <asp:Repeater ID="ShowAllMsgR" runat="server">
                <HeaderTemplate><tr><th>ID</th><th>标题</th><th>称呼</th><th>类型</th><th>时间</th></tr></HeaderTemplate>
                <ItemTemplate><tr><td><%# Eval("m_id") %></td><td><a href="modifymsg.aspx?m_id=<%# Eval("m_id") %>"><%# Eval("m_title") %></a></td><td><%# Eval("m_user") %></td><td><%# Eval("m_type") %></td><td><%# Eval("m_date") %></td></tr></ItemTemplate>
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
