<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ObriLin.aspx.cs" Inherits="admin_exam_ObriLin" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<ul><li><a href="info.aspx" target="InfoFrame">考试后台首页</a></li><li><a href="../exam.aspx" target="_top">考试系统</a></li></ul>
</form>
</body>
</html>
