<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="specialList.aspx.cs" Inherits="admin_special_specialList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="specialList.aspx">专题管理</a><asp:Literal ID="LitList" runat="server" /> <a href="../Special/SetSpecial.aspx">添加专题</a>
<table>
<tr><th>Id</th><th>中文名</th><th>英文名</th><th>排序</th><th>添加时间</th><th>操作</th></tr>
<asp:Repeater ID="RepSpecial" runat="server" OnItemCommand="RepSpecial_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><a href="specialList.aspx?ParentId=<%# Eval("Id") %>"><%# Eval("CnName") %></a></td><td><%# Eval("EnName") %></td><td><%# Eval("OrderId") %></td><td><%# Eval("AddTime") %></td>
<td><a href="../Special/SetSpecial.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkButton1" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('确定删除该专题及其下级专题吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
