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
<asp:Image ID="P_Go" runat="server" /> <a href="examclasslist.aspx">试题分类</a><asp:Literal ID="LitColumn" runat="server" />
<table>
<tr><td></td><td><asp:Repeater ID="RepClass" runat="server" OnItemCommand="RepClass_ItemCommand" OnItemDataBound="RepClass_OnItemDataBound"><ItemTemplate><div class="<%# RowStyle %>"><%# Eval("Id") %> <a href="examclasslist.aspx?ParentId=<%# Eval("Id") %>"><%# GetName(Eval("Name").ToString()) %></a> <a href="ExamClass.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td></td><td><a href="ExamClass.aspx">添加试题分类</a></td></tr>
</table>
</form>
</body>
</html>
