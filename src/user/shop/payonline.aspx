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
<asp:Image ID="P_Go" runat="server" /> 在线充值
<table>
<tr><td>支付平台：</td><td><asp:Literal ID="Litplatform" runat="server" /></td></tr>
<tr><td>订单号：</td><td><asp:Literal ID="LitOrderId" runat="server" /></td></tr>
<tr><td>充值金额：</td><td><asp:Literal ID="LitMoney" runat="server" /></td></tr>
<tr><td>手续费：</td><td><asp:Literal ID="LitCommissionCharge" runat="server" /></td></tr>
<tr><td>实付金额：</td><td><asp:Literal ID="LitTrueMoney" runat="server" /></td></tr>
</table>
<asp:Literal ID="LitPayOnline" runat="server" />
</form>
</body>
</html>
