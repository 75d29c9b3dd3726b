<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="infolist.aspx.cs" Inherits="admin_survey_infolist" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Import Namespace="System.Linq" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="surveylist.aspx">问卷调查</a> &gt;&gt; <asp:Literal ID="LitSurveyName" runat="server" /> 的答卷
<table>
<tr><th>Id</th><th>提交人</th><th>IP</th><th>提交时间</th><th>回答</th><th>操作</th></tr>
<asp:Repeater ID="RepSurveyList" runat="server" OnItemCommand="RepSurveyList_ItemCommand" OnItemDataBound="RepSurveyList_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("UserName") %></td><td><%# Eval("Ip") %></td><td><%# Eval("AddTime") %></td>
<td><%# string.Join("；", ((System.Data.DataRowView)Container.DataItem).Row.Table.Columns.Cast<System.Data.DataColumn>().Where(c => c.ColumnName.StartsWith("Survey_") && !c.ColumnName.EndsWith("_Id")).Select(c => HttpUtility.HtmlEncode(((System.Data.DataRowView)Container.DataItem)[c.ColumnName].ToString())).Where(v => v.Length > 0)) %></td>
<td><asp:LinkButton ID="lnkDel" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" UrlPaging="true" UrlPageIndexName="P" />
</form>
</body>
</html>
