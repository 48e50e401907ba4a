<%@ Page Language="C#" %>
<%-- Tests only: puts a known captcha into the session, in place of the person who reads the image. --%>
<% Session["mxzcheckcode"] = Request.QueryString["code"]; %>ok
