<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FriendList.aspx.cs" Inherits="user_Friend_FriendList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>好友列表</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 好友：<a href="FriendList.aspx">好友列表</a> <a href="SetFriend.aspx">添加好友</a> <a href="FriendGroupList.aspx">好友分组</a> <a href="SetFriendGroup.aspx">添加分组</a> » 好友列表
<table>
<tr><th>好友</th><th>分组</th><th>添加时间</th><th>操作</th></tr>
<asp:Repeater ID="RepFriend" runat="server" OnItemCommand="RepFriend_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("FriendName") %></td><td><%# GetFriendGroupName(Eval("GroupId").ToString()) %></td><td><%# Eval("AddTime") %></td>
<td><a href="../message/Write.aspx?UserName=<%# HttpUtility.UrlEncode(Eval("FriendName").ToString()) %>">发短信</a> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除该好友？')">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
