<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="shoppingcart.aspx.cs" Inherits="user_shop_shoppingCart" %>
<%@ Register Src="shopCart.ascx" TagName="shopCart" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>购物车</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<uc1:shopCart ID="shopCart1" runat="server" />
</form>
</body>
</html>
