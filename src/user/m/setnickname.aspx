<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setnickname.aspx.cs" Inherits="user_m_setnickname" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>用户名</td><td><asp:Literal ID="LitUserName" runat="server" /></td></tr>
<tr><td>原昵称</td><td><asp:Literal ID="LitoldNickName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>新昵称</td><td><asp:TextBox ID="txtnewNickName" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
