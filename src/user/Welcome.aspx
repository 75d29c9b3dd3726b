<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Welcome.aspx.cs" Inherits="user_Welcome" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="LitUserInfo" runat="server" />
<table>
<tr><td rowspan="6"><asp:Image ID="UserFace" runat="server" /></td><td>会员组</td><td><asp:Literal ID="LitUserGroup" runat="server" /></td></tr>
<tr><td>注册时间</td><td><asp:Literal ID="LitRegTime" runat="server" /></td></tr>
<tr><td>积分</td><td><asp:Literal ID="LitIntegral" runat="server" /></td></tr>
<tr><td><asp:Literal ID="LitPointUnit" runat="server" /></td><td><asp:Literal ID="LitPoint" runat="server" /></td></tr>
<tr><td>资金</td><td><asp:Literal ID="LitMoney" runat="server" /></td></tr>
<tr><td>有效期</td><td><asp:Literal ID="LitExpire" runat="server" /></td></tr>
</table>
<h3>站内公告</h3>
<ul><asp:Repeater ID="RepNotice" runat="server"><ItemTemplate><li><%# Eval("Title") %> <%# Eval("AddTime") %></li></ItemTemplate></asp:Repeater></ul>
<h3>收件箱</h3>
<ul><asp:Repeater ID="RepMessage" runat="server"><ItemTemplate><li><a href="message/ReadMessage.aspx?Id=<%# Eval("Id") %>"><%# Eval("Title") %></a> <%# Eval("Sender") %> <%# Eval("AddTime") %></li></ItemTemplate></asp:Repeater></ul>
<h3>好友</h3>
<ul><asp:Repeater ID="RepFriend" runat="server"><ItemTemplate><li><%# Eval("FriendName") %></li></ItemTemplate></asp:Repeater></ul>
<h3>备忘录</h3>
<ul><asp:Repeater ID="RepNotandum" runat="server"><ItemTemplate><li><%# Eval("Title") %></li></ItemTemplate></asp:Repeater></ul>
<asp:Calendar ID="Calendar1" runat="server" OnDayRender="Calendar1_DayRender" />
</form>
</body>
</html>
