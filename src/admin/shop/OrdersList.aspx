<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrdersList.aspx.cs" Inherits="admin_shop_OrdersList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 订单列表
<table>
<asp:Repeater ID="RepOrdersList" runat="server" OnItemCommand="RepOrdersList_ItemCommand">
<HeaderTemplate><tr><th></th><th>订单号</th><th>会员</th><th>收货人</th><th>金额</th><th>订单</th><th>付款</th><th>配送</th><th>时间</th><th>操作</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="txtOrderId" runat="server" Text='<%# Eval("OrderId") %>' style="display:none" /></td><td><a href="ShowOrders.aspx?OrderId=<%# Eval("OrderId") %>"><%# Eval("OrderNum") %></a></td><td><%# Eval("UserName") %></td><td><%# Eval("Consignee") %></td><td>￥<%# Eval("TatalMoney") %></td><td><%# D.Shop.BLL.B_ShopOrders.GetOrderStatus(Eval("Status").ToString()) %></td><td><%# D.Shop.BLL.B_ShopOrders.GetPaymentStatus(Eval("PaymentStatus").ToString()) %></td><td><%# D.Shop.BLL.B_ShopOrders.GetDeliverStatus(Eval("DeliverStatus").ToString()) %></td><td><%# Eval("AddTime") %></td>
<td><a href="ShowOrders.aspx?OrderId=<%# Eval("OrderId") %>">查看</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("OrderId") %>' OnClientClick="return confirm('确定删除吗？')">删除</asp:LinkButton></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" UrlPaging="true" UrlPageIndexName="p" />
</form>
</body>
</html>
