<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showworkflow.aspx.cs" Inherits="admin_oa_flow_showworkflow" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 查看工作
<table>
<tr><td>工作名称</td><td><asp:Literal ID="LitWorkName" runat="server" /></td></tr>
<tr><td>当前步骤</td><td><asp:Literal ID="LitNodeName" runat="server" /></td></tr>
<tr><td>申请人</td><td><asp:Literal ID="LitApplyUser" runat="server" /></td></tr>
<tr><td>申请时间</td><td><asp:Literal ID="LitApplyTime" runat="server" /></td></tr>
<asp:Literal ID="LitShowInfo" runat="server" />
</table>
<table>
<tr><th>步骤</th><th>办理人</th><th>结果</th><th>意见</th><th>时间</th></tr>
<asp:Repeater ID="RepWorkFlowLog" runat="server">
<ItemTemplate><tr><td><%# Eval("NodeName") %></td><td><%# Eval("TrueName") %></td><td><%# Eval("TypeValue") %></td><td><%# Eval("Content") %></td><td><%# Eval("AddTime") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
