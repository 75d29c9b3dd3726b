<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UseCard.aspx.cs" Inherits="user_other_UseCard" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 充值卡充值
<table>
<tr><td>用户名</td><td><asp:Literal ID="LitUser" runat="server" /></td></tr>
<tr><td>积分</td><td><asp:Literal ID="LitIntegral" runat="server" /></td></tr>
<tr><td><asp:Literal ID="LitPointName" runat="server" /></td><td><asp:Literal ID="LitPoint" runat="server" /> <asp:Literal ID="LitPointUnit" runat="server" /></td></tr>
<tr><td>资金</td><td><asp:Literal ID="LitMoney" runat="server" /> 元</td></tr>
<tr><td>有效期至</td><td><asp:Literal ID="LitExpire" runat="server" /></td></tr>
<tr><td>充值卡卡号</td><td><asp:TextBox ID="txtNumber" runat="server" /></td></tr>
<tr><td>充值卡密码</td><td><asp:TextBox ID="txtPassWord" runat="server" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="txtVerCode" runat="server" /> <img src="../../Inc_VerifyCode.aspx" alt="验证码" onclick="this.src='../../Inc_VerifyCode.aspx?'+Math.random()" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="充值" OnClick="Button1_Click" />
</form>
</body>
</html>
