<%@ Page Language="C#" AutoEventWireup="true" ContentType="image/gif" Inherits="post_mxzcheckcode" %>
