<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showquestion.aspx.cs" Inherits="admin_ask_showquestion" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>查看问题</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 查看问题 <a href="infolist.aspx">问题管理</a>
<table>
<tr><td>标题</td><td><asp:Literal ID="LitTitle" runat="server" /></td></tr>
<tr><td>分类</td><td><asp:Literal ID="LitClassName" runat="server" /></td></tr>
<tr><td>状态</td><td><asp:Literal ID="LitStatus" runat="server" /></td></tr>
<tr><td>悬赏</td><td><asp:Literal ID="LitReward" runat="server" /></td></tr>
<tr><td>点击</td><td><asp:Literal ID="LitClick" runat="server" /></td></tr>
<tr><td>IP</td><td><asp:Literal ID="LitIp" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:Literal ID="LitAddTime" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:Literal ID="LitContent" runat="server" /></td></tr>
</table>
<table>
<tr><th>ID</th><th>回答</th><th>时间</th><th>审核</th><th>满意答案</th><th>操作</th></tr>
<asp:Repeater ID="RepAnswer" runat="server" OnItemDataBound="RepAnswer_ItemDataBound" OnItemCommand="RepAnswer_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# Eval("Content") %></td><td><%# Eval("AddTime") %></td>
<td><asp:LinkButton ID="LinkBtnAuditing" runat="server" CommandName="auditing" CommandArgument='<%# Eval("Id") %>' /></td>
<td><asp:Literal ID="LitAccept" runat="server" /><asp:LinkButton ID="LinkBtnStatus" runat="server" CommandName="accept" CommandArgument='<%# Eval("Id") %>' /></td>
<td><asp:LinkButton ID="LinkBtnDel" runat="server" CommandName="del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
