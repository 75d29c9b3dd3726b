<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login_H.aspx.cs" Inherits="common_Login_H" %>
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
<div id="AjaxLogin" runat="server">
用户名 <input type="text" id="txtUserName" />
密码 <input type="password" id="txtPassWord" />
<span id="DivCode" runat="server">验证码 <input type="text" id="txtCode" size="4" /> <asp:Image ID="imgVerify" runat="server" onclick="this.src=this.src.split('?')[0]+'?'+Math.random()" /></span>
<input type="button" id="Button2" value="登录" />
<input type="button" id="ButReg" runat="server" value="注册" />
<span id="LoginMsg"></span>
</div>
<div id="AjaxLogin2" runat="server" style="display:none">
您已登录 <a href="../user/Main.aspx" target="_top">会员中心</a> <a href="../user/Logout.aspx" target="_top">退出</a>
</div>
<asp:Literal ID="LitMd5Pwd" runat="server" />
</form>
</body>
</html>
