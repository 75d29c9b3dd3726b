<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrdersList.aspx.cs" Inherits="user_shop_OrdersList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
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
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>Pager</td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
<tr><td>RepOrders</td><td><asp:Repeater ID="RepOrders" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
</table>
</form>
</body>
</html>
