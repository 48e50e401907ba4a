<%@ Page Language="C#" AutoEventWireup="true" Inherits="mxzashx_make" %>
