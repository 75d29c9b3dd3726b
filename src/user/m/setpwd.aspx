<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setpwd.aspx.cs" Inherits="user_m_setpwd" %>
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
<tr><td>新密码</td><td><asp:TextBox ID="txtNewPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认新密码</td><td><asp:TextBox ID="txtNewPassWord2" runat="server" TextMode="Password" /></td></tr>
<tr><td>原密码</td><td><asp:TextBox ID="txtOldPassWord" runat="server" TextMode="Password" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
