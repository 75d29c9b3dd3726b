<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="infolist.aspx.cs" Inherits="admin_ask_infolist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>问题管理</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 问题管理
<table>
<tr><th>ID</th><th>标题</th><th>悬赏</th><th>状态</th><th>回答</th><th>待审回答</th><th>审核</th><th>操作</th></tr>
<asp:Repeater ID="RepQuestion" runat="server" OnItemDataBound="RepQuestion_ItemDataBound" OnItemCommand="RepQuestion_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# GetAskInfoUrl(Eval("Id").ToString(), Eval("Title").ToString()) %></td><td><%# Eval("Reward") %></td>
<td><%# D.BLL.Ask.B_Question.GetStatus(Eval("Status").ToString()) %></td><td><%# GetHuiFuCount(Eval("Id").ToString()) %></td><td><%# GetAuditingCount(Eval("Id").ToString()) %></td>
<td><asp:LinkButton ID="LinkBtnAuditing" runat="server" CommandName="auditing" CommandArgument='<%# Eval("Id") %>' /></td>
<td><a href="showquestion.aspx?Id=<%# Eval("Id") %>">查看</a> <asp:LinkButton ID="LinkBtnDel" runat="server" CommandName="del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
