<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Receivealipay.aspx.cs" Inherits="user_shop_Receivealipay" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
</head>
<body>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<form id="form1" runat="server">
<h3><asp:Literal ID="LitResult" runat="server" /></h3>
<p><asp:Literal ID="LitOrderNum" runat="server" /></p>
<p><asp:Literal ID="LitMoney" runat="server" Visible="false" /></p>
<p><asp:Literal ID="LitInfo" runat="server" /></p>
</form>
</body>
</html>
