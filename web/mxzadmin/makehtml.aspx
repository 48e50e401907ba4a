<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_makehtml" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>生成静态</title></head>
<body>
    <form id="form1" runat="server">
        <h2>生成静态页面</h2>
        <p>
            <asp:Button ID="IndexBtn" runat="server" Text="生成首页" OnClick="IndexBtn_Click" />
            <asp:Button ID="ourBtn" runat="server" Text="生成关于我们、服务帮助、网址提交" OnClick="ourBtn_Click" />
            <asp:Button ID="updateBtn" runat="server" Text="生成网址分类" OnClick="updateBtn_Click" />
            <asp:Button ID="news_btn" runat="server" Text="生成站长资讯" OnClick="news_btn_Click" />
            <asp:Button ID="all_btn" runat="server" Text="生成全部" OnClick="all_btn_Click" />
        </p>
        <p><asp:Literal ID="htmlstep_lit" runat="server" /></p>
    </form>
</body>
</html>
