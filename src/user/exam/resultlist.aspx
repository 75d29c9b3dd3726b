<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="resultlist.aspx.cs" Inherits="user_exam_resultlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 我的考试成绩
<table>
<tr><td>试卷</td><td>总分</td><td>交卷时间</td><td>操作</td></tr>
<asp:Repeater ID="RepResult" runat="server"><ItemTemplate>
<tr><td><%# Eval("ItemName") %></td><td><%# Eval("TotalScore", "{0:0.##}") %></td><td><%# Eval("UpdateTime") %></td><td><a href="showresult.aspx?Id=<%# Eval("Id") %>">查看</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
