<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserFavoriteList.aspx.cs" Inherits="user_other_UserFavoriteList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>我的收藏</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 我的收藏
<table>
<tr><th></th><th>标题</th><th>收藏时间</th><th>操作</th></tr>
<asp:Repeater ID="RepFavorite" runat="server" OnItemCommand="RepFavorite_ItemCommand"><ItemTemplate>
<tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Id") %>' style="display:none" /></td>
<td><a href="<%# Eval("Url") %>" target="_blank"><%# Eval("Title") %></a></td><td><%# Eval("AddTime") %></td>
<td><asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button1_Click" OnClientClick="return confirm('确定删除选中的收藏？')" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
