<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pagelist.aspx.cs" Inherits="admin_userspace_pagelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 空间页面 <a href="setpage.aspx">添加空间页面</a>
<table>
<tr><th></th><th>Id</th><th>名称</th><th>文件名</th><th>模板文件</th><th>显示</th><th>操作</th></tr>
<asp:Repeater ID="RepUserSpacePage" runat="server" OnItemCommand="RepUserSpacePage_ItemCommand">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Id") %>' /></td><td><%# Eval("Name") %></td><td><%# Eval("EnName") %>.aspx</td><td><%# Eval("Template") %></td><td><%# Eval("IsShow") %></td>
<td><a href="setpage.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("Id") %>' Text="生成" /> <asp:LinkButton ID="lnkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="生成选中的页面" OnClick="Button1_Click" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
