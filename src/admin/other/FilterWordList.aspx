<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FilterWordList.aspx.cs" Inherits="admin_other_FilterWordList" %>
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
<asp:Image ID="P_Go" runat="server" /> 字符过滤 <a href="SetFilterWord.aspx">添加字符过滤</a>
<asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
<table>
<tr><th>Id</th><th>替换目标</th><th>替换结果</th><th>优先级别</th><th>启用</th><th>操作</th></tr>
<asp:Repeater ID="RepFilterWord" runat="server" OnItemCommand="RepFilterWord_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("SourceWord") %></td><td><%# Eval("TargetWord") %></td><td><%# Eval("Priority") %></td><td><%# Eval("IsEnabled") %></td>
<td><a href="SetFilterWord.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
