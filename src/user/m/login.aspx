<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="user_m_login" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<meta name="viewport" content="width=device-width, initial-scale=1" />
<script type="text/javascript" src="../../js/jquery.min.js"></script>
<script type="text/javascript" src="../../js/md5.min.js"></script>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<p>用户名 <asp:TextBox ID="txtUserName" runat="server" /></p>
<p>密码 <asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></p>
<p><asp:CheckBox ID="checkCookies" runat="server" Text="一个月内自动登录" /></p>
<p><asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" /> <a href="reg.aspx?ModelId=1">注册</a> <a href="../other/FindPsw.aspx">忘记密码</a></p>
<asp:Literal ID="LitMd5Pwd" runat="server" />
</form>
</body>
</html>
