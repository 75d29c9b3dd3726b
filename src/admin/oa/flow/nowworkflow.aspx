<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="nowworkflow.aspx.cs" Inherits="admin_oa_flow_nowworkflow" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 待办工作
<table>
<tr><th>工作名称</th><th>当前步骤</th><th>申请人</th><th>申请时间</th><th>状态</th><th>操作</th></tr>
<asp:Repeater ID="RepWorkFlow" runat="server">
<ItemTemplate><tr><td><%# Eval("Name") %></td><td><%# Eval("NodeName") %></td><td><%# Eval("ApplyUser") %></td><td><%# Eval("ApplyTime") %></td><td><%# GetStatus(Eval("Status").ToString()) %></td>
<td><a href="workdoing.aspx?FlowId=<%# Eval("FlowId") %>&InfoId=<%# Eval("InfoId") %>">办理</a> <a href="showworkflow.aspx?FlowId=<%# Eval("FlowId") %>&InfoId=<%# Eval("InfoId") %>">查看</a></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</form>
</body>
</html>
