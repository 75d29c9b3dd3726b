<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InfoIpLimitList.aspx.cs" Inherits="admin_other_InfoIpLimitList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> IP限制规则 <a href="SetInfoIpLimit.aspx">添加规则</a> <a href="InfoIpClassList.aspx">IP限制分类</a>
<table>
<tr><th>Id</th><th>分类</th><th>IP</th><th>更新时间</th><th>操作</th></tr>
<asp:Repeater ID="RepAdminIpLimit" runat="server" OnItemCommand="RepAdminIpLimit_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# GetClass(Eval("ClassId").ToString()) %></td><td><%# Eval("Ip") %></td><td><%# Eval("UpdateTime") %></td>
<td><a href="SetInfoIpLimit.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
