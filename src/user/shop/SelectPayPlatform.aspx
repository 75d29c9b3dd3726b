<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectPayPlatform.aspx.cs" Inherits="user_shop_SelectPayPlatform" %>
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
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RadioPayPlatform</td><td><asp:RadioButtonList ID="RadioPayPlatform" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>txtMoney</td><td><asp:TextBox ID="txtMoney" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
