<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzadmin_modifyimages" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改切换图片</title></head>
<body>
    <form id="form1" runat="server">
        <h2>修改切换图片</h2>
        <p>序号：<asp:TextBox ID="f_order_tb" runat="server" ReadOnly="true" /></p>
        <p>宽：<asp:TextBox ID="f_width_tb" runat="server" ReadOnly="true" /></p>
        <p>高：<asp:TextBox ID="f_height_tb" runat="server" ReadOnly="true" /></p>
        <p>图片：<asp:TextBox ID="f_img_tb" runat="server" /> <asp:FileUpload ID="f_img_fu" runat="server" /> <asp:Button ID="f_img_btn" runat="server" Text="上传" OnClick="f_img_btn_Click" /></p>
        <p>说明：<asp:TextBox ID="f_alt_tb" runat="server" /></p>
        <p>标题：<asp:TextBox ID="f_title_tb" runat="server" /></p>
        <p>链接：<asp:TextBox ID="b_url_tb" runat="server" /></p>
        <p><asp:Button ID="UpdateBtn" runat="server" Text="保存" OnClick="UpdateBtn_Click" /> <asp:Button ID="cancelModifyBtn" runat="server" Text="返回" OnClick="cancelModifyBtn_Click" /></p>
    </form>
</body>
</html>
