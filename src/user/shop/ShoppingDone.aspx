<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShoppingDone.aspx.cs" Inherits="user_shop_ShoppingDone" %>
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

</table>
</form>
</body>
</html>
