<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrdersList.aspx.cs" Inherits="user_shop_OrdersList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 我的订单
<table>
<asp:Repeater ID="RepOrders" runat="server">
<HeaderTemplate><tr><th>订单号</th><th>收货人</th><th>金额</th><th>订单</th><th>付款</th><th>配送</th><th>时间</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><a href="ShowOrders.aspx?OrderNum=<%# Eval("OrderNum") %>"><%# Eval("OrderNum") %></a></td><td><%# Eval("Consignee") %></td><td>￥<%# Eval("TatalMoney") %></td><td><%# D.Shop.BLL.B_ShopOrders.GetOrderStatus(Eval("Status").ToString()) %></td><td><%# D.Shop.BLL.B_ShopOrders.GetPaymentStatus(Eval("PaymentStatus").ToString()) %></td><td><%# D.Shop.BLL.B_ShopOrders.GetDeliverStatus(Eval("DeliverStatus").ToString()) %></td><td><%# Eval("AddTime") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" UrlPaging="true" UrlPageIndexName="p" />
</form>
</body>
</html>
