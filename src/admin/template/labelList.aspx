<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="labelList.aspx.cs" Inherits="admin_template_labelList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="FolderList.aspx">模板管理</a> &gt;&gt; 模板中的标签
<table>
<tr><th>Id</th><th>类型</th><th>标签名称</th><th>操作</th></tr>
<asp:Repeater ID="RepLabel" runat="server">
<ItemTemplate><tr><td><%# Eval("LabelId") %></td><td><%# Eval("LabelType") %></td><td><%# Eval("Name") %></td><td><a href="<%# Eval("url") %>">修改标签</a><%# GetStyleList(Eval("Html").ToString()) %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
