<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="departmentList.aspx.cs" Inherits="admin_oa_departmentList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 部门管理 <a href="setdepartment.aspx">添加部门</a>
<table>
<tr><th>Id</th><th>部门名称</th><th>编号</th><th>负责人</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="RepDepartment" runat="server" OnItemCommand="RepDepartment_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("Number") %></td><td><%# Eval("Manager") %></td><td><%# Eval("OrderId") %></td>
<td><a href="setdepartment.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('删除部门也删除其下级部门，您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
