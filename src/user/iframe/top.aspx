<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="top.aspx.cs" Inherits="user_top" %>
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
<tr><td>好友</td><td><asp:Literal ID="LitFriend" runat="server" /></td></tr>
<tr><td>未读短消息</td><td><asp:Literal ID="LitMessage" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
