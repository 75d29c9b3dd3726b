<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="IntegralChange.aspx.cs" Inherits="user_other_IntegralChange" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 积分兑换
<table>
<tr><td>我的账户</td><td><asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>兑换方式</td><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged" /></td></tr>
<tr><td>兑换比率</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>兑换数量</td><td><asp:TextBox ID="TextBox1" runat="server" Text="1" /> 份（每份 <asp:Literal ID="Literal3" runat="server" />）</td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="兑换" OnClick="Button1_Click" />
</form>
</body>
</html>
