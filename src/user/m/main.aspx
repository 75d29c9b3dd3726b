<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="user_m_main" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>资金</td><td><asp:Literal ID="LitMoney" runat="server" /></td></tr>
<tr><td>昵称</td><td><asp:Literal ID="LitNickName" runat="server" /></td></tr>
<tr><td>积分</td><td><asp:Literal ID="LitOrder" runat="server" /></td></tr>
<tr><td>会员组</td><td><asp:Literal ID="LitUserGroupName" runat="server" /></td></tr>
<tr><td></td><td><asp:Image ID="UserFace" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
