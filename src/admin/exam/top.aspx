<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="top.aspx.cs" Inherits="admin_exam_top" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Literal ID="LitUserInfo" runat="server" /></div>
<div><a href="info.aspx" target="InfoFrame">考试后台首页</a> <a href="../exam.aspx" target="_top">刷新</a></div>
</form>
</body>
</html>
