<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReceiveChinabank.aspx.cs" Inherits="user_shop_ReceiveChinabank" %>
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
<tr><td>LitResult</td><td><asp:Literal ID="LitResult" runat="server" /></td></tr>
<tr><td>LitOrderNum</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td></tr>
<tr><td>LitMoney</td><td><asp:Literal ID="LitMoney" runat="server" /></td></tr>
<tr><td>LitInfo</td><td><asp:Literal ID="LitInfo" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
