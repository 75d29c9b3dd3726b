<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="postlist.aspx.cs" Inherits="admin_oa_postlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 岗位管理 <a href="setPost.aspx">添加岗位</a>
<table>
<tr><th>Id</th><th>岗位名称</th><th>排序</th><th>更新时间</th><th>操作</th></tr>
<asp:Repeater ID="RepPost" runat="server" OnItemCommand="RepPost_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("OrderId") %></td><td><%# Eval("UpdateTime") %></td>
<td><a href="setPost.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
