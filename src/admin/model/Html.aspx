<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Html.aspx.cs" Inherits="admin_model_Html" %>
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
<tr><td>录入界面代码</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /></td></tr>
</table>
</form>
</body>
</html>
