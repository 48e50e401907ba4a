<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_skip" %>
<!DOCTYPE html>
<html>
<head runat="server"></head>
<body>
    <p><asp:Label ID="skipMiddleLb" runat="server" /></p>
    <p><asp:Label ID="skipBottomLb" runat="server" /></p>
</body>
</html>
