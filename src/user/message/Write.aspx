<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Write.aspx.cs" Inherits="user_message_Write" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>写短信</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 短消息：<a href="Write.aspx">写短信</a> <a href="Inbox.aspx">收件箱</a> <a href="Outbox.aspx">发件箱</a> <a href="Draft.aspx">草稿箱</a> <a href="Recycle.aspx">回收站</a> » 写短信
<asp:Literal ID="LitJs" runat="server" />
<table>
<tr><td>收件人</td><td><asp:TextBox ID="txtUserName" runat="server" /> 多个用英文逗号分隔
<asp:DropDownList ID="DropFriend" runat="server" onchange="if(this.value!=''){var t=ObriLin_$('txtUserName');t.value=t.value==''?this.value:t.value+','+this.value;}"><asp:ListItem Value="">选择好友</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>主题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /><asp:Literal ID="LitContent" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="存为草稿" OnClick="Button1_Click" />
</form>
</body>
</html>
