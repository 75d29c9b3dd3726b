<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="adList.aspx.cs" Inherits="admin_ad_adList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="adzonelist.aspx">广告位管理</a> &gt;&gt; <asp:Literal ID="Literal1" runat="server" />
 <a href="setad.aspx?ParentId=<%= Request.QueryString["ParentId"] %>">添加广告</a>
<table>
<tr><td>ID</td><td>广告名称</td><td>类型</td><td>权重</td><td>状态</td><td>操作</td></tr>
<asp:Repeater ID="RepAdZone" runat="server" OnItemCommand="RepAdZone_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# GetShowType(Eval("ShowType").ToString()) %></td><td><%# Eval("Priority") %></td><td><%# GetAuditing(Eval("Auditing").ToString()) %></td>
<td><a href="setad.aspx?ParentId=<%# Eval("ParentId") %>&Id=<%# Eval("Id") %>">修改</a>
<asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除这条广告吗？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</form>
</body>
</html>
