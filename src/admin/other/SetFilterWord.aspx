<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetFilterWord.aspx.cs" Inherits="admin_other_SetFilterWord" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="FilterWordList.aspx">字符过滤</a> &gt;&gt; 设置字符过滤
<table>
<tr id="AddType" runat="server"><td>添加方式：</td><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">单个添加</asp:ListItem><asp:ListItem Value="2">多个添加</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>替换目标：</td><td><asp:TextBox ID="txtSourceWord" runat="server" /></td></tr>
<tr><td>多个替换目标：</td><td><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="6" /> 每行一个或用逗号分开</td></tr>
<tr><td>替换结果：</td><td><asp:TextBox ID="txtTargetWord" runat="server" /></td></tr>
<tr><td>优先级别：</td><td><asp:TextBox ID="txtPriority" runat="server" Text="0" /> 数字大的先替换</td></tr>
<tr><td>启用：</td><td><asp:RadioButtonList ID="IsEnabled" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
