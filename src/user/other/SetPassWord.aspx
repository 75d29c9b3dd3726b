<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetPassWord.aspx.cs" Inherits="user_other_SetPassWord" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>重复新密码</td><td><asp:TextBox ID="txtPassWord2" runat="server" TextMode="Password" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="txtVerCode" runat="server" /> <img src="../../Inc_VerifyCode.aspx" alt="验证码" onclick="this.src='../../Inc_VerifyCode.aspx?'+Math.random()" /></td></tr>
</table>
<asp:Button ID="Button3" runat="server" Text="修改密码" OnClick="Button3_Click" />
</form>
</body>
</html>
