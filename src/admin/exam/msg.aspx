<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="msg.aspx.cs" Inherits="admin_exam_msg" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td><b><%= FlagStr %> <%= Header.Title %></b></td></tr>
<tr><td><ul><asp:Label ID="lbMsg" runat="server" /></ul></td></tr>
</table>
</form>
</body>
</html>
