<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SinglePageClass.aspx.cs" Inherits="admin_info_SinglePageClass" %>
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
<tr><td>ParentId</td><td><asp:DropDownList ID="ParentId" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtContent</td><td><asp:TextBox ID="txtContent" runat="server" /></td></tr>
<tr><td>txtName</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>txtOrderId</td><td><asp:TextBox ID="txtOrderId" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
