<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzadmin_seo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>网站信息</title></head>
<body>
    <form id="form1" runat="server">
        <h2>网站信息</h2>
        <p>网站名称：<asp:TextBox ID="s_name_tb" runat="server" /></p>
        <p>网站标题：<asp:TextBox ID="s_title_tb" runat="server" /></p>
        <p>副标题：<asp:TextBox ID="s_subtitle_tb" runat="server" /></p>
        <p>网站描述：<asp:TextBox ID="s_desc_tb" runat="server" TextMode="MultiLine" /></p>
        <p>关键词：<asp:TextBox ID="s_key_tb" runat="server" /></p>
        <p>网址：<asp:TextBox ID="s_url_tb" runat="server" /></p>
        <p>模板路径：<asp:TextBox ID="s_tplsurl_tb" runat="server" /></p>
        <p>附件路径：<asp:TextBox ID="s_attachment_tb" runat="server" /></p>
        <p>留言提示：<asp:TextBox ID="s_msgtip_tb" runat="server" /></p>
        <p><asp:Button ID="UpdateBtn" runat="server" Text="保存" OnClick="UpdateBtn_Click" /> <asp:Button ID="CancelModifyBtn" runat="server" Text="取消" OnClick="CancelModifyBtn_Click" /></p>
    </form>
</body>
</html>
