<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReceiveChinabank.aspx.cs" Inherits="user_shop_ReceiveChinabank" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Literal ID="LitResult" runat="server" /></h3>
<p><asp:Literal ID="LitOrderNum" runat="server" /></p>
<p><asp:Literal ID="LitMoney" runat="server" /></p>
<p><asp:Literal ID="LitInfo" runat="server" /></p>
</form>
</body>
</html>
