<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pagerlist.aspx.cs" Inherits="admin_other_pagerlist" %>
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
<asp:Image ID="P_Go" runat="server" /> 分页样式 <a href="setpager.aspx">添加分页样式</a>
<table>
<tr><th>Id</th><th>名称</th><th>操作</th></tr>
<asp:Repeater ID="RepPager" runat="server" OnItemCommand="RepPager_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td>
<td><a href="setpager.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
