<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="surveylist.aspx.cs" Inherits="admin_survey_surveylist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 问卷调查 <a href="setsurvey.aspx">添加调查</a>
<table>
<tr><th>Id</th><th>名称</th><th>英文名称</th><th>状态</th><th>操作</th></tr>
<asp:Repeater ID="RepSurvey" runat="server" OnItemCommand="RepSurvey_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("EnName") %></td><td><%# Convert.ToBoolean(Eval("IsStatus")) ? "启用" : "停止" %></td>
<td><a href="setsurvey.aspx?Id=<%# Eval("Id") %>">修改</a> <a href="SurveyItemList.aspx?surveyid=<%# Eval("Id") %>">题目</a> <a href="SetSurveyItem.aspx?SurveyId=<%# Eval("Id") %>">添加题目</a>
<asp:LinkButton ID="lnkCreate" runat="server" CommandName="Create" CommandArgument='<%# Eval("Id") %>' Text="生成" />
<a href="html.aspx?Id=<%# Eval("Id") %>">调用代码</a> <a href="infolist.aspx?Id=<%# Eval("Id") %>">答卷</a> <a href="ShowSurveyResult.aspx?Id=<%# Eval("Id") %>">结果</a>
<asp:LinkButton ID="lnkDel" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" UrlPaging="true" UrlPageIndexName="p" />
</form>
</body>
</html>
