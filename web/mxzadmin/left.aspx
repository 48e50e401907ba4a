<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_left" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>menu</title><base target="main" /></head>
<body>
    <ul>
        <li><a href="main.aspx">后台首页</a></li>
        <li><a href="seo.aspx">网站信息</a></li>
        <li><a href="makehtml.aspx">生成静态</a></li>
        <li><a href="addnews.aspx">发布资讯</a></li>
        <li><a href="listnews.aspx">资讯列表</a></li>
        <li><a href="alc.aspx">添加链接类别</a></li>
        <li><a href="llc.aspx">链接类别列表</a></li>
        <li><a href="alink.aspx">添加链接</a></li>
        <li><a href="llink.aspx">链接列表</a></li>
        <li><a href="listmsg.aspx">留言列表</a></li>
        <li><a href="listimages.aspx">切换图片</a></li>
        <li><a href="addadmin.aspx">添加管理员</a></li>
        <li><a href="listadmin.aspx">管理员列表</a></li>
        <li><a href="modifycipher.aspx">修改密码</a></li>
        <li><a href="listlog.aspx">系统日志</a></li>
        <li><a href="skip.aspx?type=logout&amp;url=null&amp;msg=null" target="_top">注销登录</a></li>
    </ul>
</body>
</html>
