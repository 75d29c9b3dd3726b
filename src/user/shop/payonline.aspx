<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="payonline.aspx.cs" Inherits="user_shop_payonline" %>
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
<tr><td>LitCommissionCharge</td><td><asp:Literal ID="LitCommissionCharge" runat="server" /></td></tr>
<tr><td>LitMoney</td><td><asp:Literal ID="LitMoney" runat="server" /></td></tr>
<tr><td>LitOrderId</td><td><asp:Literal ID="LitOrderId" runat="server" /></td></tr>
<tr><td>LitPayOnline</td><td><asp:Literal ID="LitPayOnline" runat="server" /></td></tr>
<tr><td>LitTrueMoney</td><td><asp:Literal ID="LitTrueMoney" runat="server" /></td></tr>
<tr><td>Litplatform</td><td><asp:Literal ID="Litplatform" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
