<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="commentlist.aspx.cs" Inherits="common_commentlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>评论</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<asp:Repeater ID="RepCommentList" runat="server">
<ItemTemplate><div class="comment"><div><%# Eval("NickName") %>（<%# GetIp(Eval("Ip").ToString()) %>）<%# Eval("AddTime", "{0:yyyy-MM-dd HH:mm}") %> <%# GetPosition(Eval("Position").ToString()) %> <span class="star"><%# GetStar(Eval("Star").ToString()) %></span></div><div><%# Eval("Content") %></div></div></ItemTemplate>
</asp:Repeater>
</body>
</html>
