<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="html.aspx.cs" Inherits="admin_survey_html" %>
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
<tr><td>标签调用：</td><td><asp:TextBox ID="txtLabel" runat="server" /></td></tr>
<tr><td>Html调用：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></td></tr>
</table>
</form>
</body>
</html>
