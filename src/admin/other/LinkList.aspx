<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LinkList.aspx.cs" Inherits="admin_other_LinkList" %>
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
<asp:Image ID="P_Go" runat="server" /> 友情链接 <a href="SetLink.aspx">添加友情链接</a>
<table>
<tr><th>Id</th><th>网站名称</th><th>网址</th><th>类型</th><th>状态</th><th>权重</th><th>操作</th></tr>
<asp:Repeater ID="RepLink" runat="server" OnItemCommand="RepLink_ItemCommand" OnItemDataBound="RepLink_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("SiteName") %></td><td><%# Eval("Url") %></td><td><%# UrlType((int)Eval("Linktype")) %></td><td><%# LinkState((int)Eval("Status")) %></td><td><%# Eval("OrderId") %></td>
<td><a href="SetLink.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkButton1" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
