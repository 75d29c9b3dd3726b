<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetPayPlatform.aspx.cs" Inherits="admin_shop_SetPayPlatform" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="PayPlatformList.aspx">支付平台</a> &gt;&gt; 设置支付平台
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>平台：</td><td><asp:RadioButtonList ID="RadioPlatform" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="alipay" Selected="True">支付宝即时到账</asp:ListItem><asp:ListItem Value="alipaydanbao">支付宝担保交易</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>商户编号：</td><td><asp:TextBox ID="txtAccountsId" runat="server" /></td></tr>
<tr><td>MD5密钥：</td><td><asp:TextBox ID="txtmd5" runat="server" /> （即时到账为“密钥|卖家支付宝帐号”，担保交易为“合作者身份|密钥”，商户编号填卖家支付宝帐号）</td></tr>
<tr><td>手续费：</td><td><asp:TextBox ID="txtCommissionCharge" runat="server" Text="0" />%</td></tr>
<tr><td>默认：</td><td><asp:RadioButtonList ID="IsDefault" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="IsDisabled" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">启用</asp:ListItem><asp:ListItem Value="False">禁用</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
