<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzadmin_modifynews" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改资讯</title></head>
<body>
    <form id="form1" runat="server">
        <h2>修改资讯</h2>
        <p>ID：<asp:Label ID="newsid_label" runat="server" /></p>
        <p>标题：<asp:TextBox ID="NewsTitleTB" runat="server" /></p>
        <p>作者：<asp:TextBox ID="NewsAuthorTB" runat="server" /></p>
        <p>阅读数：<asp:TextBox ID="NewsNumTB" runat="server" Text="0" /></p>
        <p>时间：<asp:TextBox ID="NewsTimeTB" runat="server" /></p>
        <p>关键词：<asp:TextBox ID="NewsKeyTB" runat="server" /></p>
        <p>摘要：<asp:TextBox ID="NewsDescriptionTB" runat="server" TextMode="MultiLine" /></p>
        <p>内容：<textarea name="news_ue" rows="12" cols="80"><%= HttpUtility.HtmlEncode(n_content) %></textarea></p>
        <p><asp:Button ID="SaveModifyBtn" runat="server" Text="保存" OnClick="SaveModifyBtn_Click" /> <asp:Button ID="CancelModifyBtn" runat="server" Text="返回" OnClick="CancelModifyBtn_Click" /> <asp:Button ID="DeleteThisBtn" runat="server" Text="删除" OnClick="DeleteThisBtn_Click" /></p>
    </form>
</body>
</html>
