<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetFriend.aspx.cs" Inherits="user_Friend_SetFriend" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>添加好友</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 好友：<a href="FriendList.aspx">好友列表</a> <a href="SetFriend.aspx">添加好友</a> <a href="FriendGroupList.aspx">好友分组</a> <a href="SetFriendGroup.aspx">添加分组</a> » 添加好友
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>分组</td><td><asp:DropDownList ID="DropFriendGroup" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
</form>
</body>
</html>
