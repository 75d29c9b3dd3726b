<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="reg.aspx.cs" Inherits="user_reg" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../js/jquery.min.js"></script>
<script type="text/javascript" src="../js/md5.min.js"></script>
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" /> <asp:Literal ID="LitUserLength" runat="server" /> 个字符</td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认密码</td><td><asp:TextBox ID="txtPassWord2" runat="server" TextMode="Password" /></td></tr>
<tr><td>提示问题</td><td><asp:DropDownList ID="DropQuestion" runat="server"><asp:ListItem Value="0">请选择提示问题</asp:ListItem></asp:DropDownList> <asp:TextBox ID="txtmyQuestion" runat="server" /></td></tr>
<tr><td>提示答案</td><td><asp:TextBox ID="txtAnswer" runat="server" /></td></tr>
<tr><td>昵称</td><td><asp:TextBox ID="txtNickName" runat="server" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
</table>
<asp:Literal ID="LitExpand" runat="server" />
<div id="IsVer" runat="server">验证码 <asp:TextBox ID="txtVerCode" runat="server" />
<asp:Image ID="imgVerify" runat="server" ImageUrl="~/Inc_VerifyCode.aspx" onclick="this.src='../Inc_VerifyCode.aspx?'+Math.random()" /></div>
<div><asp:CheckBox ID="CheckAgree" runat="server" /><asp:Literal ID="LitAgree" runat="server" /></div>
<asp:ImageButton ID="RegImgageButton" runat="server" AlternateText="注册" OnClick="RegImgageButton_Click" />
<asp:Literal ID="LitMd5Pwd" runat="server" />
</form>
</body>
</html>
