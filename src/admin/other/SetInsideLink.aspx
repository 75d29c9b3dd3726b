<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetInsideLink.aspx.cs" Inherits="admin_other_SetInsideLink" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="InsideLinkList.aspx">站内链接</a> &gt;&gt; 设置站内链接
<table>
<tr><td>替换目标：</td><td><asp:TextBox ID="txtSourceWord" runat="server" /></td></tr>
<tr><td>链接标题：</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr><td>链接地址：</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
<tr><td>优先级别：</td><td><asp:TextBox ID="txtPriority" runat="server" Text="0" /> 数字大的先替换</td></tr>
<tr><td>替换次数：</td><td><asp:TextBox ID="txtReplaceNum" runat="server" Text="1" /></td></tr>
<tr><td>打开方式：</td><td><asp:RadioButtonList ID="OpenType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="_blank" Selected="True">新窗口</asp:ListItem><asp:ListItem Value="_self">原窗口</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>启用：</td><td><asp:RadioButtonList ID="IsEnabled" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
