<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RestoreSQLServer.aspx.cs" Inherits="admin_other_RestoreSQLServer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="BackUpSQLServer.aspx">备份数据库</a> &gt;&gt; 备份文件列表
<table>
<tr><td>文件名</td><td>大小</td><td>备份时间</td><td>操作</td></tr>
<asp:Repeater ID="RepSql" runat="server" OnItemCommand="RepSql_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("Name") %></td><td><%# Eval("Size") %></td><td><%# Eval("UpdateTime") %></td>
<td><a href="SetRestoreSql.aspx?path=<%# Eval("Name") %>">还原</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Name") %>' OnClientClick="return confirm('确定删除这个备份文件吗？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
