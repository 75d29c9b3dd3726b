<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NotandumList.aspx.cs" Inherits="admin_other_NotandumList" %>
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
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> 备忘录 <a href="SetNotandum.aspx">添加备忘录</a> <a href="NotandumMaturity.aspx">到期备忘录</a>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><th>Id</th><th>主题</th><th>日期</th><th>提前提醒天数</th><th>已读</th><th>操作</th></tr>
<asp:Repeater ID="RepNotandumMaturity" runat="server" OnItemCommand="RepNotandumMaturity_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><a href="ShowNotandum.aspx?Id=<%# Eval("Id") %>"><%# Eval("Title") %></a></td><td><%# Eval("Date", "{0:yyyy-MM-dd}") %></td><td><%# Eval("Day") %></td><td><%# Eval("IsRead") %></td>
<td><a href="SetNotandum.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</ContentTemplate></asp:UpdatePanel>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
