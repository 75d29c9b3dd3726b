<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Recycle.aspx.cs" Inherits="admin_message_Recycle" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Src="LeftMessage.ascx" TagName="LeftMessage" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>回收站</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<uc1:LeftMessage ID="LeftMessage1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> 站内短信 » 回收站 <a href="SetMessage.aspx">发送短信</a> <a href="MessageList.aspx">短信列表</a> <a href="Recycle.aspx">回收站</a>
<table>
<tr><th></th><th>ID</th><th>主题</th><th>收件人</th><th>已读</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="RepMessage" runat="server" OnItemCommand="RepMessage_ItemCommand"><ItemTemplate>
<tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Id") %>' style="display:none" /></td>
<td><%# Eval("Id") %></td><td><%# Eval("Title") %></td><td><%# Eval("Receiver") %></td><td><%# Eval("IsRead") %></td><td><%# Eval("AddTime") %></td>
<td><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button2" runat="server" Text="还原" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="彻底删除" OnClick="Button1_Click" OnClientClick="return confirm('确定彻底删除选中的短信？')" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
