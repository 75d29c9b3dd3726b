<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShopDistributionAddress.aspx.cs" Inherits="admin_shop_ShopDistributionAddress" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员的配送信息
<table>
<asp:Repeater ID="RepShopDistributionAddress" runat="server" OnItemCommand="RepShopDistributionAddress_ItemCommand">
<HeaderTemplate><tr><th>会员</th><th>收货人</th><th>地区</th><th>地址</th><th>电话</th><th>邮编</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("UserName") %></td><td><%# Eval("Consignee") %></td><td><%# GetAreaValue(Eval("AreaValue").ToString()) %></td><td><%# Eval("Address") %></td><td><%# Eval("Tel") %></td><td><%# Eval("Zipcode") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" UrlPaging="true" UrlPageIndexName="p" />
</form>
</body>
</html>
