<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="templatelist.aspx.cs" Inherits="admin_userspace_templatelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 空间模板 <a href="settemplate.aspx">添加空间模板</a>
<table>
<tr><th>Id</th><th>名称</th><th>文件夹</th><th>会员组</th><th>显示</th><th>操作</th></tr>
<asp:Repeater ID="RepUserSpaceTemplate" runat="server" OnItemCommand="RepUserSpaceTemplate_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("Folder") %></td><td><%# Eval("UserGroup") %></td><td><%# Eval("IsShow") %></td>
<td><a href="settemplate.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
