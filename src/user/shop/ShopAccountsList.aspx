<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShopAccountsList.aspx.cs" Inherits="user_shop_ShopAccountsList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 资金明细
<table>
<asp:Repeater ID="RepShopAccount" runat="server">
<HeaderTemplate><tr><th>单号</th><th>金额</th><th>支付平台</th><th>说明</th><th>状态</th><th>时间</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("OrderNum") %></td><td>￥<%# Eval("Price") %></td><td><%# Eval("PayPlatform") %></td><td><%# Eval("Content") %></td><td><%# PayStatus(Eval("PayStatus").ToString()) %></td><td><%# Eval("AddTime") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" UrlPaging="true" UrlPageIndexName="p" />
</form>
</body>
</html>
