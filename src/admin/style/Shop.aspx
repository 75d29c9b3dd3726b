<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Shop.aspx.cs" Inherits="admin_style_Shop" %>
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
<tr><td>Literal1</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>txtShopCart</td><td><asp:TextBox ID="txtShopCart" runat="server" /></td></tr>
<tr><td>Literal2</td><td><asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>ShopCart</td><td><div id="ShopCart" runat="server"></div></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
