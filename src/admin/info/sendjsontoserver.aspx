<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sendjsontoserver.aspx.cs" Inherits="admin_info_sendjsontoserver" %>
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
<tr><td>LitModelName</td><td><asp:Literal ID="LitModelName" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>txtInfoId</td><td><asp:TextBox ID="txtInfoId" runat="server" /></td></tr>
<tr><td>txturl</td><td><asp:TextBox ID="txturl" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
