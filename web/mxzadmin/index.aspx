<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_index" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<frameset rows="70,*">
    <frame name="top" src="top.aspx" />
    <frameset cols="180,*">
        <frame name="left" src="left.aspx" />
        <frame name="main" src="main.aspx" />
    </frameset>
</frameset>
</html>
