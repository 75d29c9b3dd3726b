<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showFriend.aspx.cs" Inherits="user_chat_showFriend" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>我的好友</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="TextBox1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
<table>
<tr><th>好友</th><th>分组</th><th>操作</th></tr>
<asp:Repeater ID="RepFriend" runat="server"><ItemTemplate>
<tr><td><%# Eval("FriendName") %></td><td><%# GetFriendGroupName(Eval("GroupId").ToString()) %></td>
<td><a href="javascript:" onclick="var w=window.opener||window.parent;w.OpenChat(<%# Eval("FriendId") %>,this.getAttribute('data-name'));" data-name="<%# Eval("FriendName") %>">聊天</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
