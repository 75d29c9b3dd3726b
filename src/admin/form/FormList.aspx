<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormList.aspx.cs" Inherits="admin_form_FormList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>自定义表单</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 自定义表单 &gt;&gt; <a href="SetForm.aspx">添加表单</a>
<asp:Repeater ID="RepForm" runat="server" OnItemCommand="RepForm_Delete">
<HeaderTemplate><table><tr><td>编号</td><td>表单名称</td><td>表名</td><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("FormId") %></td><td><a href="InfoList.aspx?FormId=<%# Eval("FormId") %>"><%# Eval("Name") %></a></td><td><%# Eval("TableName") %></td>
<td><a href="../field/FieldList.aspx?TableName=<%# Eval("TableName") %>">字段</a> <a href="SetForm.aspx?FormId=<%# Eval("FormId") %>">修改</a> <a href="Set_<%# Eval("FormId") %>.aspx">发布信息</a> <a href="CopyForm.aspx?FormId=<%# Eval("FormId") %>">复制</a> <a href="Html.aspx?FormId=<%# Eval("FormId") %>">调用代码</a> <a href="FormBrowse.aspx?FormId=<%# Eval("FormId") %>">预览</a>
<asp:LinkButton ID="LinkFormat" runat="server" CommandName="format" CommandArgument='<%# Eval("FormId") %>' OnClientClick="return confirm('格式化将清空表单的全部信息，确定？')">格式化</asp:LinkButton>
<asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("FormId") %>' OnClientClick="return confirm('确定删除表单及其全部信息？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
</form>
</body>
</html>
