<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PlanAssignmentList.aspx.cs" Inherits="admin_other_PlanAssignmentList" %>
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
<asp:Image ID="P_Go" runat="server" /> 计划任务 <a href="SetPlanAssignment.aspx">添加计划任务</a> <a href="PlanAssignmentLog.aspx">任务日志</a>
<table>
<tr><th>Id</th><th>名称</th><th>类型</th><th>执行计划</th><th>开始时间</th><th>上次执行</th><th>操作</th></tr>
<asp:Repeater ID="RepPlanAssignment" runat="server" OnItemCommand="RepPlanAssignment_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# GetPlanType(Eval("PlanType").ToString()) %></td><td><%# GetExecPlan(Eval("ExecPlan").ToString()) %></td><td><%# Eval("StartTime") %></td><td><%# Eval("ExecTime") %></td>
<td><a href="SetPlanAssignment.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkPlan" runat="server" CommandName="plan" CommandArgument='<%# Eval("Id") %>' Text="立即执行" /> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
