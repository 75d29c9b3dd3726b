<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NotandumList.aspx.cs" Inherits="user_other_NotandumList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>备忘录</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 备忘录：<a href="NotandumList.aspx">备忘列表</a> <a href="NotandumMaturity.aspx">到期提醒</a> <a href="SetNotandum.aspx">添加备忘</a> » 备忘列表
<table>
<tr><th>主题</th><th>日期</th><th>提前天数</th><th>已读</th><th>操作</th></tr>
<asp:Repeater ID="RepNotandumList" runat="server" OnItemCommand="RepNotandumList_ItemCommand"><ItemTemplate>
<tr><td><a href="ShowNotandum.aspx?Id=<%# Eval("Id") %>"><%# Eval("Title") %></a></td><td><%# Eval("Date", "{0:yyyy-MM-dd}") %></td><td><%# Eval("Day") %></td><td><%# Eval("IsRead") %></td>
<td><a href="SetNotandum.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
