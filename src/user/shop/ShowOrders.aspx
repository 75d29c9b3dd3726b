<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowOrders.aspx.cs" Inherits="user_shop_ShowOrders" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="OrdersList.aspx">我的订单</a> &gt;&gt; 订单信息
<table>
<tr><td>订单号：</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td><td>下单时间：</td><td><asp:Literal ID="LitAddTime" runat="server" /></td></tr>
<tr><td>订单状态：</td><td><asp:Literal ID="LitStatus" runat="server" /></td><td>付款状态：</td><td><asp:Literal ID="LitPaymentStatus" runat="server" /></td></tr>
<tr><td>配送状态：</td><td><asp:Literal ID="LitDeliverStatus" runat="server" /></td><td>地区：</td><td><asp:Literal ID="LitAreaValue" runat="server" /></td></tr>
<tr><td>收货人：</td><td><asp:Literal ID="LitUser" runat="server" /></td><td>电子邮件：</td><td><asp:Literal ID="LitEmail" runat="server" /></td></tr>
<tr><td>地址：</td><td><asp:Literal ID="LitAddress" runat="server" /></td><td>邮编：</td><td><asp:Literal ID="LitZipCode" runat="server" /></td></tr>
<tr><td>电话：</td><td><asp:Literal ID="LitTel" runat="server" /></td><td>送货时间：</td><td><asp:Literal ID="LitGoodTime" runat="server" /></td></tr>
<tr><td>付款方式：</td><td><asp:Literal ID="LitPaymentType" runat="server" /></td><td>送货方式：</td><td><asp:Literal ID="LitDeliverType" runat="server" /></td></tr>
<tr><td>缺货处理：</td><td><asp:Literal ID="LitOutTreatment" runat="server" /></td><td>附言：</td><td><asp:Literal ID="LitContent" runat="server" /></td></tr>
</table>
<asp:Repeater ID="RepCart" runat="server" OnItemDataBound="RepCart_ItemDataBound">
<HeaderTemplate><table><tr><asp:Literal ID="lit_head" runat="server" /><td><b>商品名称</b></td><td><b>单位</b></td><asp:Literal ID="LitHeadWeight" runat="server" /><td><b>市场价</b></td><asp:Literal ID="LitHeadJieSuan" runat="server" /><td><b>数量</b></td><td><b>小计</b></td></tr></HeaderTemplate>
<ItemTemplate><tr><asp:Literal ID="lit_item" runat="server" /><td><%# Eval("Name") %></td><td><%# Eval("Unit") %></td><asp:Literal ID="LitItemWeight" runat="server" /><td>￥<%# Eval("MarketPrice") %></td><asp:Literal ID="LitItemJieSuan" runat="server" /><td><%# Eval("Number") %></td><td><asp:Literal ID="LitItemXiaoJi" runat="server" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<p><asp:Literal ID="LitTotalPrice" runat="server" /></p>
<p><asp:Literal ID="LitTotalMoney" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="取消订单" OnClick="Button1_Click" /> <asp:Button ID="Button3" runat="server" Text="网上支付" OnClick="Button3_Click" /> <asp:Button ID="Button2" runat="server" Text="打印" OnClientClick="window.print();return false;" /> <asp:Button ID="QueRenShouHuo" runat="server" Text="确认收货" OnClick="QueRenShouHuo_Click" /></p>
</form>
</body>
</html>
