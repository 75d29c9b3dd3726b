<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CollectionFilterList.aspx.cs" Inherits="admin_Collection_CollectionFilterList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td></td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td></td><td><a href="SetCollectionFilter.aspx">添加采集过滤</a></td></tr>
</table><table><tr><th>编号</th><th>名称</th><th>类型</th><th>操作</th></tr>
<asp:Repeater ID="RepCollectionFilter" runat="server" OnItemCommand="RepCollectionFilter_ItemCommand"><ItemTemplate><tr><td><%# Eval("ID") %></td><td><%# Server.HtmlEncode(Eval("Name").ToString()) %></td><td><%# GetType(Eval("Type").ToString()) %></td>
<td><a href="SetCollectionFilter.aspx?Id=<%# Eval("ID") %>">修改</a> <asp:LinkButton ID="Del" runat="server" CommandName="Del" CommandArgument='<%# Eval("ID") %>' Text="删除" OnClientClick="return confirm('确定删除？');" /></td></tr></ItemTemplate></asp:Repeater>
<tr><td colspan="4"><webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" /></td></tr>
</table>
</form>
</body>
</html>
