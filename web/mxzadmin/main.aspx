<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_main" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>main</title></head>
<body>
    <p>欢迎使用网站后台管理系统，请从左侧菜单选择操作。</p>
</body>
</html>
