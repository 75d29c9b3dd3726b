<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="flowlist.aspx.cs" Inherits="admin_oa_flow_flowlist" %>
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
<asp:Image ID="P_Go" runat="server" /> 流程列表 <a href="setflow.aspx">创建流程</a>
<table>
<tr><th>Id</th><th>流程名称</th><th>创建时间</th><th>操作</th></tr>
<asp:Repeater ID="RepFlow" runat="server" OnItemCommand="RepFlow_ItemCommand">
<ItemTemplate><tr><td><%# Eval("FlowId") %></td><td><%# Eval("Name") %></td><td><%# Eval("AddTime") %></td>
<td><a href="flownodelist.aspx?FlowId=<%# Eval("FlowId") %>">节点</a> <a href="setflownode.aspx?FlowId=<%# Eval("FlowId") %>">添加节点</a> <a href="setflow.aspx?FlowId=<%# Eval("FlowId") %>">修改</a>
<asp:LinkButton ID="lnkCopy" runat="server" CommandName="copy" CommandArgument='<%# Eval("FlowId") %>' Text="复制" />
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("FlowId") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</form>
</body>
</html>
