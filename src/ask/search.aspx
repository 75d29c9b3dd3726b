<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="search.aspx.cs" Inherits="ask_search" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>问答查询</title>
</head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">问答</a> &gt;&gt; 查询结果</p>
<table>
<tr><th>标题</th><th>悬赏</th><th>状态</th><th>回答</th><th>时间</th></tr>
<asp:Repeater ID="ObriLinAskSearch" runat="server"><ItemTemplate>
<tr><td><a href="<%# InfoURL(Eval("Id").ToString()) %>"><%# Eval("Title") %></a></td><td><%# ShowReward(Eval("Reward").ToString()) %></td>
<td><%# D.BLL.Ask.B_Question.GetStatus(Eval("Status").ToString()) %></td><td><%# ReplyCount(Eval("Id").ToString()) %></td><td><%# Eval("AddTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="LitPager" runat="server" />
</form>
</body>
</html>
