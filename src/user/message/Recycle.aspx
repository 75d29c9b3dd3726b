<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Recycle.aspx.cs" Inherits="user_message_Recycle" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>回收站</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 短消息：<a href="Write.aspx">写短信</a> <a href="Inbox.aspx">收件箱</a> <a href="Outbox.aspx">发件箱</a> <a href="Draft.aspx">草稿箱</a> <a href="Recycle.aspx">回收站</a> » 回收站
<table>
<tr><th></th><th>主题</th><th>发件人</th><th>收件人</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="RepMessage" runat="server" OnItemCommand="RepMessage_ItemCommand" OnItemDataBound="RepMessage_ItemDataBound"><ItemTemplate>
<tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Id") %>' style="display:none" /></td>
<td><asp:HyperLink ID="HyperLink1" runat="server" /></td><td><%# Eval("Sender") %></td><td><%# Eval("Receiver") %></td><td><%# Eval("AddTime") %></td>
<td><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="彻底删除" OnClick="Button1_Click" OnClientClick="return confirm('确定彻底删除选中的短信？')" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
