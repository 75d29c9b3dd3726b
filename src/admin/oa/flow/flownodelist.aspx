<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="flownodelist.aspx.cs" Inherits="admin_oa_flow_flownodelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 流程节点 <asp:Literal ID="Literal1" runat="server" /> <a href="flowlist.aspx">流程列表</a> <a href="setflownode.aspx?FlowId=<%= Request.QueryString["FlowId"] %>">添加节点</a>
<table>
<tr><th>步骤</th><th>节点名称</th><th>类型</th><th>经办人</th><th>操作</th></tr>
<asp:Repeater ID="RepFlowNode" runat="server" OnItemCommand="RepFlowNode_ItemCommand" OnItemDataBound="RepFlowNode_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("OrderId") %></td><td><%# Eval("Name") %></td><td><%# GetNodeType(Eval("NodeType").ToString()) %></td><td><%# Eval("UserPower") %></td>
<td><asp:Literal ID="Literal2" runat="server" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("NodeId") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
