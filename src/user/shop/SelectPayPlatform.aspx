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
<asp:Image ID="P_Go" runat="server" /> 在线充值
<table>
<tr><td>充值金额：</td><td><asp:TextBox ID="txtMoney" runat="server" /></td></tr>
<tr><td>支付平台：</td><td><asp:RadioButtonList ID="RadioPayPlatform" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="下一步" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
