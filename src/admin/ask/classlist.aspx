<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="classlist.aspx.cs" Inherits="admin_ask_classlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>问答分类</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="classlist.aspx">问答分类</a><asp:Literal ID="LitClass" runat="server" /> <a href="setclass.aspx">添加分类</a> <a href="BatchClass.aspx">批量添加分类</a>
<table>
<tr><th>ID</th><th>中文名称</th><th>英文名称</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="RepClass" runat="server" OnItemCommand="RepClass_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("ClassId") %></td><td><a href="classlist.aspx?ParentId=<%# Eval("ClassId") %>"><%# Eval("CnName") %></a></td><td><%# Eval("EnName") %></td><td><%# Eval("OrderId") %></td>
<td><a href="setclass.aspx?ClassId=<%# Eval("ClassId") %>&ParentId=<%# Eval("ParentId") %>">修改</a> <a href="setclass.aspx?ParentId=<%# Eval("ClassId") %>">添加子分类</a> <a href="../../ask/class.aspx?Id=<%# Eval("ClassId") %>" target="_blank">预览</a>
<asp:LinkButton ID="LinkBtnDel" runat="server" CommandName="del" CommandArgument='<%# Eval("ClassId") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>

</form>
</body>
</html>
