<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="specificationslist.aspx.cs" Inherits="admin_shop_specificationslist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 商品规格 &gt;&gt; <a href="setspecifications.aspx">添加</a>
<table>
<asp:Repeater ID="RepLogList" runat="server" OnItemCommand="RepLogList_ItemCommand">
<HeaderTemplate><tr><th></th><th>编号</th><th>名称</th><th>内容</th><th>排序</th><th>操作</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Id") %>' style="display:none" /></td><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("Content") %></td><td><%# Eval("OrderId") %></td>
<td><a href="setspecifications.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除吗？')">删除</asp:LinkButton></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button1_Click" />
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" UrlPaging="true" UrlPageIndexName="p" />
</form>
</body>
</html>
