<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="admin_exam_main" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table width="100%" cellpadding="0" cellspacing="0">
<tr>
    <td width="200" valign="top"><iframe id="LeftFrame" name="LeftFrame" src="left.aspx" width="200" height="640" frameborder="0"></iframe></td>
    <td valign="top"><iframe id="InfoFrame" name="InfoFrame" runat="server" width="100%" height="640" frameborder="0"></iframe></td>
</tr>
</table>
</form>
</body>
</html>
