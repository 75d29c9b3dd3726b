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
<table>
<tr><td>LitOrderNum</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td></tr>
<tr><td>LitOrderType</td><td><asp:Literal ID="LitOrderType" runat="server" /></td></tr>
<tr><td>LitPayOnline</td><td><asp:Literal ID="LitPayOnline" runat="server" /></td></tr>
<tr><td>LitTatalMoney</td><td><asp:Literal ID="LitTatalMoney" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RadioPayPlatform</td><td><asp:RadioButtonList ID="RadioPayPlatform" runat="server" RepeatDirection="Horizontal" OnSelectedIndexChanged="RadioPayPlatform_SelectedIndexChanged" AutoPostBack="true"></asp:RadioButtonList></td></tr>
</table>
</form>
</body>
</html>
