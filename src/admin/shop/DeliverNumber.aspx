<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeliverNumber.aspx.cs" Inherits="admin_shop_DeliverNumber" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="OrdersList.aspx">订单列表</a> &gt;&gt; 配送
<table>
<tr><td>订单号：</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td></tr>
<tr><td>送货方式：</td><td><asp:DropDownList ID="dropDeliver" runat="server" /></td></tr>
<tr><td>货运单号：</td><td><asp:TextBox ID="txtDeliverNumber" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
