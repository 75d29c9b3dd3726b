<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeList.aspx.cs" Inherits="user_other_NoticeList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>网站公告</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 网站公告
<table>
<tr><th>标题</th><th>发布人</th><th>发布时间</th></tr>
<asp:Repeater ID="RepNoticeList" runat="server"><ItemTemplate>
<tr><td><a href="ShowNotice.aspx?Id=<%# Eval("Id") %>"><%# Eval("Title") %></a></td><td><%# Eval("AddUser") %></td><td><%# Eval("AddTime", "{0:yyyy-MM-dd}") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
