<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PayPlatform.aspx.cs" Inherits="user_shop_PayPlatform" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 在线支付
<table>
<tr><td>订单类型：</td><td><asp:Literal ID="LitOrderType" runat="server" /></td></tr>
<tr><td>订单号：</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td></tr>
<tr><td>金额：</td><td><asp:Literal ID="LitTatalMoney" runat="server" /></td></tr>
<tr><td>支付平台：</td><td><asp:RadioButtonList ID="RadioPayPlatform" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RadioPayPlatform_SelectedIndexChanged" /></td></tr>
</table>
<asp:Literal ID="LitPayOnline" runat="server" />
</form>
</body>
</html>
