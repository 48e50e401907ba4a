<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_top" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>top</title></head>
<body>
    <p>
        <asp:Literal ID="brideriocnlit" runat="server" />
        管理员：<asp:Label ID="AdminNameLB" runat="server" />　
        今天是：<asp:Label ID="DateLB" runat="server" />　
        <asp:Literal ID="dhguanwanglit" runat="server" /> | <asp:Literal ID="dhyanshilit" runat="server" />
        | <a href="skip.aspx?type=logout&amp;url=null&amp;msg=null" target="_top">注销</a>
    </p>
</body>
</html>
