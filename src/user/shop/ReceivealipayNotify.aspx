<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReceivealipayNotify.aspx.cs" Inherits="user_shop_ReceivealipayNotify" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>

</table>
</form>
</body>
</html>
