<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="exampaperpflist.aspx.cs" Inherits="D.WebSite.admin_exam_exampaperpflist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
试卷评分
<table>
<tr><td>编号</td><td>试卷名称</td><td>类型</td><td>操作</td></tr>
<asp:Repeater ID="RepExampaper" runat="server"><ItemTemplate>
<tr><td><%# Eval("ItemId") %></td><td><%# Eval("Name") %></td><td><%# GetType(Eval("Type").ToString()) %></td><td><a href="resultlist.aspx?Id=<%# Eval("ItemId") %>">考试成绩</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
