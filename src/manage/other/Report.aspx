<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Report.aspx.cs" Inherits="manage_other_Report" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员举报
<table>
<tr><td>ID</td><td>标题</td><td>网址</td><td>内容</td><td>会员</td><td>时间</td><td>操作</td></tr>
<asp:Repeater ID="RepReport" runat="server" OnItemCommand="RepReport_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# Eval("Title") %></td><td><%# Eval("Url") %></td><td><%# Eval("Content") %></td><td><%# Eval("UserName") %></td><td><%# Eval("AddTime") %></td>
<td><asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</form>
</body>
</html>
