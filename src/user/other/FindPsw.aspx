<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FindPsw.aspx.cs" Inherits="user_other_FindPsw" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table id="Tab1" runat="server">
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr id="Rad1" runat="server"><td></td><td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="FindType" Text="回答密码提示问题" /></td></tr>
<tr id="Rad2" runat="server"><td></td><td><asp:RadioButton ID="RadioButton2" runat="server" GroupName="FindType" Text="通过注册邮箱取回" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="txtVerCode" runat="server" /> <img src="../../Inc_VerifyCode.aspx" alt="验证码" onclick="this.src='../../Inc_VerifyCode.aspx?'+Math.random()" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="下一步" OnClick="Button1_Click" /></td></tr>
</table>
<table id="Tab2" runat="server">
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName1" runat="server" ReadOnly="true" /></td></tr>
<tr><td>密码提示问题</td><td><asp:TextBox ID="txtQuestion" runat="server" ReadOnly="true" /></td></tr>
<tr><td>问题答案</td><td><asp:TextBox ID="txtAnswer" runat="server" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>重复新密码</td><td><asp:TextBox ID="txtPassWord2" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button ID="Button3" runat="server" Text="修改密码" OnClick="Button3_Click" /></td></tr>
</table>
</form>
</body>
</html>
