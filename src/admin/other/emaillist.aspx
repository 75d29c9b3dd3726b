<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="emaillist.aspx.cs" Inherits="admin_other_emaillist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 发信邮箱 <a href="setmail.aspx">添加发信邮箱</a> <a href="SendMail.aspx">发送邮件</a> <a href="sendmailMore.aspx">批量发送邮件</a>
<table>
<tr><td>ID</td><td>SMTP服务器</td><td>邮箱</td><td>操作</td></tr>
<asp:Repeater ID="RepEmail" runat="server" OnItemCommand="RepEmail_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# Eval("smtp") %></td><td><%# Eval("email") %></td>
<td><a href="setmail.aspx?Id=<%# Eval("Id") %>">修改</a>
<asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
