<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="workflow.aspx.cs" Inherits="admin_oa_flow_workflow" %>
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
<asp:Image ID="P_Go" runat="server" /> 新建工作
<table>
<tr><th>流程名称</th><th>说明</th><th>操作</th></tr>
<asp:Repeater ID="RepFlow" runat="server" OnItemDataBound="RepFlow_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("Name") %></td><td><%# Eval("Content") %></td><td><asp:Literal ID="LitName" runat="server" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</form>
</body>
</html>
