<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FriendGroupList.aspx.cs" Inherits="user_Friend_FriendGroupList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>好友分组</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 好友：<a href="FriendList.aspx">好友列表</a> <a href="SetFriend.aspx">添加好友</a> <a href="FriendGroupList.aspx">好友分组</a> <a href="SetFriendGroup.aspx">添加分组</a> » 好友分组
<table>
<tr><th>ID</th><th>分组</th><th>好友数</th><th>操作</th></tr>
<asp:Repeater ID="RepFriendGroup" runat="server" OnItemCommand="RepFriendGroup_ItemCommand" OnItemDataBound="RepFriendGroup_ItemDataBound"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# GetFriendNum(Eval("Id").ToString()) %></td>
<td><asp:HyperLink ID="HyperLink1" runat="server" Text="修改" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>'>删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
