<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ObriLin.aspx.cs" Inherits="admin_ObriLin" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>topFrame</td><td><asp:Panel ID="topFrame" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
