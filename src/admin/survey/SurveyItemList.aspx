<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SurveyItemList.aspx.cs" Inherits="admin_survey_surveyitemlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="surveylist.aspx">问卷调查</a> &gt;&gt; 调查题目 <a href="SetSurveyItem.aspx?SurveyId=<%= surveyid %>">添加题目</a>
<table>
<tr><th>Id</th><th>题目</th><th>题型</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="RepSurveyItem" runat="server" OnItemCommand="RepSurveyItem_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Title") %></td><td><%# Eval("ClassName") %></td><td><%# Eval("OrderId") %></td>
<td><a href="SetSurveyItem.aspx?SurveyId=<%# Eval("SurveyId") %>&ItemId=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
