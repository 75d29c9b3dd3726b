<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderKuaiDi.aspx.cs" Inherits="admin_shop_OrderKuaiDi" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="OrdersList.aspx">订单列表</a> &gt;&gt; 快递跟踪
<table>
<tr><td>订单号：</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td></tr>
<tr><td>送货方式：</td><td><asp:Literal ID="LitDeliverName" runat="server" /></td></tr>
<tr><td>货运单号：</td><td><asp:Literal ID="LitDeliverNumber" runat="server" /></td></tr>
</table>
<asp:Literal ID="LitKuaiDi" runat="server" />
</form>
</body>
</html>
