<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegexList.aspx.cs" Inherits="admin_other_RegexList" %>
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
<asp:Image ID="P_Go" runat="server" /> 正则表达式 <a href="SetRegex.aspx">添加正则表达式</a>
<table>
<tr><th>Id</th><th>名称</th><th>正则表达式</th><th>操作</th></tr>
<asp:Repeater ID="RepRegex" runat="server" OnItemCommand="RepRegex_ItemCommand">
<ItemTemplate><tr><td><%# Eval("RegexId") %></td><td><%# Eval("Name") %></td><td><%# Eval("Value") %></td>
<td><a href="SetRegex.aspx?RegexId=<%# Eval("RegexId") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("RegexId") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
