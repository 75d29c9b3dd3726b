<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeList.aspx.cs" Inherits="admin_user_NoticeList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 公告管理 <a href="Notice.aspx">添加公告</a>
<table>
<tr><th>Id</th><th>标题</th><th>发布人</th><th>状态</th><th>优先级</th><th>发布时间</th><th>操作</th></tr>
<asp:Repeater ID="RepNotice" runat="server" OnItemCommand="RepNotice_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Title") %></td><td><%# Eval("AddUser") %></td><td><%# GetState(Eval("State").ToString()) %></td><td><%# Eval("Priority") %></td><td><%# Eval("AddTime") %></td>
<td><a href="Notice.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
