<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShoppingDone.aspx.cs" Inherits="user_shop_ShoppingDone" %>
<%@ Register Src="shoppingdone.ascx" TagName="shoppingdone" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>订单提交成功</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<uc1:shoppingdone ID="shoppingdone1" runat="server" />
</form>
</body>
</html>
