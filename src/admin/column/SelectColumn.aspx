<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectColumn.aspx.cs" Inherits="admin_column_SelectColumn" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="SelectColumn.aspx?ControlId=<%= HttpUtility.UrlEncode(ControlId) %>">选择栏目</a><asp:Literal ID="LitColumn" runat="server" />
<table>
<asp:Repeater ID="RepColumn" runat="server">
<ItemTemplate><tr><td><a href="javascript:" onclick="ObriLin_SetOpener('<%= HttpUtility.JavaScriptStringEncode(ControlId) %>','<%# Eval("ColId") %>');window.close();"><%# Eval("CnName") %></a></td>
<td><a href="SelectColumn.aspx?ControlId=<%= HttpUtility.UrlEncode(ControlId) %>&ParentId=<%# Eval("ColId") %>">下级栏目</a></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
