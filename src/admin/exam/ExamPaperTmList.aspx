<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExamPaperTmList.aspx.cs" Inherits="ObriLin.Web.admin.exam.admin_exam_exampapertmlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
组卷：试卷的题型
<table>
<tr><td>编号</td><td>试卷名称</td><td>类型</td><td>操作</td></tr>
<asp:Repeater ID="RepExampaper" runat="server" OnItemDataBound="RepExampaper_ItemDataBound"><ItemTemplate>
<tr class="<%# RowStyle %>"><td><%# Eval("ItemId") %></td><td><a href="<%# GetUrl(Eval("ItemId").ToString()) %>" target="_blank"><%# Eval("Name") %></a></td><td><%# GetType(Eval("Type").ToString()) %></td>
<td><a href="exampaperitemlist.aspx?ItemId=<%# Eval("ItemId") %>">题型列表</a> <a href="setexampapertheme.aspx?ItemId=<%# Eval("ItemId") %>">添加题型</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
