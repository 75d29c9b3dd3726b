<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="admin_login" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript">if (top != self) top.location.href = self.location.href;</script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>密　码：</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>验证码：</td><td><asp:TextBox ID="txtVerCode" runat="server" autocomplete="off" />
    <img id="VerifyCode" src="../Inc_VerifyCode.aspx" alt="看不清？点击换一张" onclick="this.src='../Inc_VerifyCode.aspx?'+Math.random()" /></td></tr>
<tr id="CerCode" runat="server"><td>认证码：</td><td><asp:TextBox ID="txtCertCode" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" OnClick="ImageButton1_Click" /></td></tr>
</table>
<asp:Literal ID="LitCopy" runat="server" />
</form>
</body>
</html>
