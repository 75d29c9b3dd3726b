<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExpandFieldList.aspx.cs" Inherits="admin_column_ExpandFieldList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="ColumnList.aspx">栏目管理</a><asp:Literal ID="LitColumn" runat="server" /> &gt;&gt; 【<asp:Literal ID="Literal1" runat="server" />】扩展字段
 <a href="SetExpandField.aspx?ColId=<%= Request.QueryString["ColId"] %>">添加扩展字段</a>
 <a href="javascript:" onclick="WinOpenLhgDialog('继承上级栏目的扩展字段','ParentExpandField.aspx?ColId=<%= Request.QueryString["ColId"] %>',600,400,'')">继承上级扩展字段</a>
 <a href="ColumnInsertHtml.aspx?ColId=<%= Request.QueryString["ColId"] %>&TypeId=1">管理员录入HTML</a> <a href="ColumnInsertHtml.aspx?ColId=<%= Request.QueryString["ColId"] %>&TypeId=2">会员录入HTML</a>
<table>
<tr><th>Id</th><th>名称</th><th>类型</th><th>说明</th><th>操作</th></tr>
<asp:Repeater ID="RepExpandField" runat="server" OnItemCommand="RepExpandField_ItemCommand">
<ItemTemplate><tr><td><%# Eval("FieldId") %></td><td><%# Eval("Alias") %></td><td><%# Eval("FieldData") %></td><td><%# Eval("Description") %></td>
<td><a href="SetExpandField.aspx?ColId=<%# Eval("ColId") %>&FieldId=<%# Eval("FieldId") %>">修改</a>
 <asp:LinkButton ID="LinkButton1" runat="server" CommandName="delete" CommandArgument='<%# Eval("FieldId") %>' Text="删除" OnClientClick="return confirm('确定删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
继承自上级栏目的扩展字段：
<table>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate><tr><td><%# Eval("FieldId") %></td><td><%# Eval("Alias") %></td><td><%# Eval("FieldData") %></td><td><%# Eval("Description") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
