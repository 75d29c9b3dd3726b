<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectDictionary.aspx.cs" Inherits="admin_column_SelectDictionary" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="?ControlId=<%= HttpUtility.UrlEncode(ControlId) %>">选择字典</a><asp:Literal ID="LitColumn" runat="server" />
<table>
<asp:Repeater ID="RepColumn" runat="server">
<ItemTemplate><tr><td><a href="javascript:" onclick="ObriLin_SetOpener('<%= HttpUtility.JavaScriptStringEncode(ControlId) %>','<%# Eval("Id") %>');window.close();"><%# Eval("Text") %></a></td>
<td><a href="?ControlId=<%= HttpUtility.UrlEncode(ControlId) %>&ParentId=<%# Eval("Id") %>">下级</a></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
