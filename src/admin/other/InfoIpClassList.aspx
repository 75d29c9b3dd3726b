<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InfoIpClassList.aspx.cs" Inherits="admin_other_InfoIpClassList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> IP限制分类 <a href="SetInfoIpClass.aspx">添加分类</a> <a href="InfoIpLimitList.aspx">IP限制规则</a>
<table>
<tr><th>Id</th><th>名称</th><th>类型</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="RepInfoIpClassLimit" runat="server" OnItemCommand="RepInfoIpClassLimit_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# GetClass(Eval("Type").ToString()) %></td><td><%# Eval("OrderId") %></td>
<td><a href="SetInfoIpClass.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
