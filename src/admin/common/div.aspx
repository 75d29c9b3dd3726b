<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="div.aspx.cs" Inherits="admin_common_div" %>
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
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>txtClass</td><td><asp:TextBox ID="txtClass" runat="server" /></td></tr>
<tr><td>txtId</td><td><asp:TextBox ID="txtId" runat="server" /></td></tr>
<tr><td>txtStyle</td><td><asp:TextBox ID="txtStyle" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
