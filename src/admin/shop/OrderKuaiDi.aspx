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
<table>
<tr><td>LitDeliverName</td><td><asp:Literal ID="LitDeliverName" runat="server" /></td></tr>
<tr><td>LitDeliverNumber</td><td><asp:Literal ID="LitDeliverNumber" runat="server" /></td></tr>
<tr><td>LitKuaiDi</td><td><asp:Literal ID="LitKuaiDi" runat="server" /></td></tr>
<tr><td>LitOrderNum</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
