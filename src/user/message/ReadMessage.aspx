<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReadMessage.aspx.cs" Inherits="user_message_ReadMessage" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>阅读短信</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 短消息：<a href="Write.aspx">写短信</a> <a href="Inbox.aspx">收件箱</a> <a href="Outbox.aspx">发件箱</a> <a href="Draft.aspx">草稿箱</a> <a href="Recycle.aspx">回收站</a> » 阅读短信
<h3><asp:Literal ID="LitTitle" runat="server" /></h3>
<div><asp:Literal ID="LitInfo" runat="server" /><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></div>
<div><asp:Literal ID="LitContent" runat="server" /></div>
</form>
</body>
</html>
