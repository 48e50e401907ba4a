<%@ Page Language="C#" AutoEventWireup="true" ContentType="image/gif" Inherits="mxzashx_getcode" %>
