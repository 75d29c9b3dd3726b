<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SitemapList.aspx.cs" Inherits="admin_sitemap_SitemapList" %>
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
<a href="SetSitemap.aspx">添加Sitemap</a>
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RepSitemap</td><td><asp:Repeater ID="RepSitemap" runat="server" OnItemCommand="RepSitemap_ItemCommand"><ItemTemplate><%# Eval("Id") %> <%# Eval("Name") %> <%# Eval("TableName") %> /<%# Eval("Path") %>/<%# Eval("FileName") %> <a href="SetSitemap.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("Id") %>' Text="生成XML" /> <asp:LinkButton ID="lnkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>Pager</td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
