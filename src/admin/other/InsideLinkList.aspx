<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InsideLinkList.aspx.cs" Inherits="admin_other_InsideLinkList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 站内链接 <a href="SetInsideLink.aspx">添加站内链接</a>
<asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
<table>
<tr><th>Id</th><th>替换目标</th><th>标题</th><th>链接地址</th><th>优先级别</th><th>替换次数</th><th>启用</th><th>操作</th></tr>
<asp:Repeater ID="RepInsideLink" runat="server" OnItemCommand="RepInsideLink_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("SourceWord") %></td><td><%# Eval("Title") %></td><td><%# Eval("URL") %></td><td><%# Eval("Priority") %></td><td><%# Eval("ReplaceNum") %></td><td><%# Eval("IsEnabled") %></td>
<td><a href="SetInsideLink.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
