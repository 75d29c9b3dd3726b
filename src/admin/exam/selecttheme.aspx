<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selecttheme.aspx.cs" Inherits="admin_exam_selecttheme" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<script type="text/javascript">function Sel(id) { var box = (window.opener || window.parent).document.getElementById("<%= ControlId %>"); box.value = box.value.length > 0 ? box.value + "," + id : id; }</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 选择试题
<div>分类：<asp:DropDownList ID="DropClass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropClass_SelectedIndexChanged"><asp:ListItem Value="0">全部</asp:ListItem></asp:DropDownList>
题目：<asp:TextBox ID="txtName" runat="server" /><asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></div>
<table>
<asp:Repeater ID="RepTheme" runat="server" OnItemDataBound="RepTheme_OnItemDataBound"><ItemTemplate>
<tr class="<%# RowStyle %>"><td><%# Eval("Id") %></td><td><%# D.Common.Function.HtmlDecode(Eval("Question").ToString()) %></td><td><%# GetClassName(Eval("ClassId").ToString()) %></td>
<td><a href="javascript:" onclick="Sel('<%# Eval("Id") %>')">选择</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
