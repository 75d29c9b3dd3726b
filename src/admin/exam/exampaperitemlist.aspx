<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="exampaperitemlist.aspx.cs" Inherits="admin_exam_exampaperitemlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
试卷题型 <a href="setexampapertheme.aspx?ItemId=<%= Server.UrlEncode(Request.QueryString["ItemId"]) %>">添加题型</a>
<table>
<tr><td>编号</td><td>题型</td><td>出题方式</td><td>试题数</td><td>总分</td><td>操作</td></tr>
<asp:Repeater ID="RepExampaperItem" runat="server" OnItemCommand="RepExampaperItem_ItemCommand" OnItemDataBound="RepExampaperItem_OnItemDataBound"><ItemTemplate>
<tr class="<%# RowStyle %>"><td><%# Eval("Id") %></td><td><%# Eval("Title") %></td><td><%# ThemeSource(Eval("ThemeSource").ToString()) %></td>
<td><%# ThemeValue(Eval("Id").ToString(), "1") %></td><td><%# ThemeValue(Eval("Id").ToString(), "2") %></td>
<td><a href="setexampapertheme.aspx?ItemId=<%# Eval("ItemId") %>&Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
