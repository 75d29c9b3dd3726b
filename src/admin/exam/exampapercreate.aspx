<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="exampapercreate.aspx.cs" Inherits="admin_exam_exampapercreate" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
生成试卷
<table>
<tr><td></td><td>编号</td><td>试卷名称</td><td>类型</td><td>操作</td></tr>
<asp:Repeater ID="RepExampaper" runat="server" OnItemCommand="RepExampaper_ItemCommand" OnItemDataBound="RepExampaper_ItemDataBound"><ItemTemplate>
<tr class="<%# RowStyle %>"><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="LitId" runat="server" Text='<%# Eval("ItemId") %>' /></td>
<td><a href="<%# GetUrl(Eval("ItemId").ToString()) %>" target="_blank"><%# Eval("Name") %></a></td><td><%# GetType(Eval("Type").ToString()) %></td>
<td><asp:LinkButton ID="LinkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("ItemId") %>'>生成</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="生成选中试卷" OnClick="Button1_Click1" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
