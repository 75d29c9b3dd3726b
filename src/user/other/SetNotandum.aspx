<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetNotandum.aspx.cs" Inherits="user_other_SetNotandum" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>备忘录</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 备忘录：<a href="NotandumList.aspx">备忘列表</a> <a href="NotandumMaturity.aspx">到期提醒</a> <a href="SetNotandum.aspx">添加备忘</a> » 添加/修改备忘
<table>
<tr><td>主题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr><td>日期</td><td><asp:TextBox ID="txtDate" runat="server" /> 如 2026-12-31</td></tr>
<tr><td>提前提醒天数</td><td><asp:TextBox ID="txtDay" runat="server" Text="0" /></td></tr>
<tr><td>已读</td><td><asp:RadioButtonList ID="IsRead" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">未读</asp:ListItem><asp:ListItem Value="True">已读</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
