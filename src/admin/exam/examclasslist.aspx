<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="examclasslist.aspx.cs" Inherits="admin_exam_examclasslist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>LitColumn</td><td><asp:Literal ID="LitColumn" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RepClass</td><td><asp:Repeater ID="RepClass" runat="server" OnItemCommand="RepClass_ItemCommand" OnItemDataBound="RepClass_OnItemDataBound"><ItemTemplate><div class="<%# RowStyle %>"><%# Eval("Id") %> <a href="examclasslist.aspx?ParentId=<%# Eval("Id") %>"><%# GetName(Eval("Name").ToString()) %></a> <a href="ExamClass.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td></td><td><a href="ExamClass.aspx">添加试题分类</a></td></tr>
</table>
</form>
</body>
</html>
