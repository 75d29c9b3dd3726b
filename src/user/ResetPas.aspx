<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ResetPas.aspx.cs" Inherits="user_ResetPas" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../js/jquery.min.js"></script>
<script type="text/javascript" src="../js/md5.min.js"></script>
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" />
<table>
<tr><td>用户名</td><td><asp:Literal ID="LitUserName" runat="server" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox ID="txtNewPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认新密码</td><td><asp:TextBox ID="txtNewPassWord2" runat="server" TextMode="Password" /></td></tr>
<tr><td>原密码</td><td><asp:TextBox ID="txtOldPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="txtVerCode" runat="server" /> <img src="../Inc_VerifyCode.aspx" alt="验证码" onclick="this.src='../Inc_VerifyCode.aspx?'+Math.random()" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
<script type="text/javascript">
$(function () {
    $("#Button1").click(function () {
        $("#txtOldPassWord,#txtNewPassWord,#txtNewPassWord2").each(function () { if (this.value.length > 0) this.value = $.md5(this.value); });
    });
});
</script>
</form>
</body>
</html>
