<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeliverNumber.aspx.cs" Inherits="admin_shop_DeliverNumber" %>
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
<tr><td>LitOrderNum</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>dropDeliver</td><td><asp:DropDownList ID="dropDeliver" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtDeliverNumber</td><td><asp:TextBox ID="txtDeliverNumber" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
