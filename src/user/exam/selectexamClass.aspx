<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selectexamClass.aspx.cs" Inherits="user_exam_selectexamClass" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<script type="text/javascript">function Sel(name, id) { var w = window.opener || window.parent; w.document.getElementById("<%= HttpUtility.JavaScriptStringEncode(ControlId1) %>").value = name; w.document.getElementById("<%= HttpUtility.JavaScriptStringEncode(ControlId2) %>").value = id; window.close(); }</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="selectexamClass.aspx?ControlId1=<%= HttpUtility.UrlEncode(ControlId1) %>&ControlId2=<%= HttpUtility.UrlEncode(ControlId2) %>">全部分类</a><asp:Literal ID="LitColumn" runat="server" />
<table>
<asp:Repeater ID="RepClass" runat="server" OnItemDataBound="RepClass_OnItemDataBound"><ItemTemplate>
<tr><td><a href="selectexamClass.aspx?ControlId1=<%= HttpUtility.UrlEncode(ControlId1) %>&ControlId2=<%= HttpUtility.UrlEncode(ControlId2) %>&ParentId=<%# Eval("Id") %>"><%# GetName(Eval("Name").ToString()) %></a></td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
