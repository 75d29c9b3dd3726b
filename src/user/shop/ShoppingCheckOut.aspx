<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShoppingCheckOut.aspx.cs" Inherits="user_shop_ShoppingCheckOut" %>
<%@ Register Src="shoppingCheckOut.ascx" TagName="shoppingCheckOut" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>结算中心</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<uc1:shoppingCheckOut ID="shoppingCheckOut1" runat="server" />
</form>
</body>
</html>
