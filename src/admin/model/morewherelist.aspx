<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="morewherelist.aspx.cs" Inherits="admin_model_morewherelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 更多条件 <a href="setmorewhere.aspx">添加</a>
<table>
<tr><th>Id</th><th>名称</th><th>模型</th><th>搜索页</th><th>操作</th></tr>
<asp:Repeater ID="RepMoreWhere" runat="server" OnItemCommand="RepMoreWhere_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("ModelName") %></td><td><%# Eval("SearchName") %></td>
<td><a href="setmorewhere.aspx?Id=<%# Eval("Id") %>">修改</a> <a href="usemorewhere.aspx?Id=<%# Eval("Id") %>">调用</a>
<asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('确定删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
