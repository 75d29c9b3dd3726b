<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="votelist.aspx.cs" Inherits="admin_form_votelist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>投票管理</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 投票管理 &gt;&gt; <a href="setvote.aspx">添加投票</a> <a href="votestyle.aspx">添加投票样式</a>
<asp:Repeater ID="RepVote" runat="server" OnItemCommand="RepInsertWeb_ItemCommand">
<HeaderTemplate><table><tr><td>编号</td><td>投票名称</td><td>类型</td><td>总票数</td><td>调用</td><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# gettype(Eval("VoteType").ToString()) %></td><td><%# GetNumber(Eval("Id").ToString()) %></td>
<td>{$D id="SingleVote" ItemId="<%# Eval("Id") %>" StyleId=""/}</td>
<td><a href="../../common/showvote.aspx?ItemId=<%# Eval("Id") %>" target="_blank">结果</a> <a href="setvote.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除投票及其投票项？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
