<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="user_login" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../js/jquery.min.js"></script>
<script type="text/javascript" src="../js/md5.min.js"></script>
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
</table>
<div id="DivVerCode" runat="server">验证码 <asp:TextBox ID="txtVerCode" runat="server" />
<img id="VerifyCode" src="../Inc_VerifyCode.aspx" alt="看不清？点击换一张" onclick="this.src='../Inc_VerifyCode.aspx?'+Math.random()" /></div>
<div>保存登录 <asp:DropDownList ID="DropCookie" runat="server">
<asp:ListItem Value="no">不保存</asp:ListItem>
<asp:ListItem Value="oneday">一天</asp:ListItem>
<asp:ListItem Value="onemonth">一个月</asp:ListItem>
<asp:ListItem Value="oneyear">一年</asp:ListItem>
</asp:DropDownList></div>
<asp:ImageButton ID="UserLoginButtonImg" runat="server" AlternateText="登录" OnClick="UserLoginButtonImg_Click" />
<a href="reg.aspx?ModelId=1">注册</a> <a href="other/FindPsw.aspx">忘记密码</a>
<asp:Literal ID="LitMd5Pwd" runat="server" />
<div><asp:Literal ID="LitFooter" runat="server" /></div>
</form>
</body>
</html>
