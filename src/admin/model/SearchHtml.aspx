<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SearchHtml.aspx.cs" Inherits="admin_model_SearchHtml" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>标签</td><td><asp:TextBox ID="txtLabel" runat="server" /></td></tr>
<tr><td>Ajax 调用</td><td><asp:TextBox ID="txtAjax" runat="server" TextMode="MultiLine" Rows="4" Columns="100" /></td></tr>
<tr><td>搜索表单 HTML</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="12" Columns="100" /></td></tr>
</table>
</form>
</body>
</html>
