<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetPaymentType.aspx.cs" Inherits="admin_shop_SetPaymentType" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="PaymentTypeList.aspx">付款方式</a> &gt;&gt; 设置付款方式
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>类型：</td><td><asp:RadioButtonList ID="RadioClassId" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">在线支付</asp:ListItem><asp:ListItem Value="2">余额支付</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>默认：</td><td><asp:RadioButtonList ID="IsDefault" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="IsDisabled" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">启用</asp:ListItem><asp:ListItem Value="False">禁用</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
