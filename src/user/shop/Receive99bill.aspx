<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Receive99bill.aspx.cs" Inherits="user_shop_Receive99bill" %>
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
