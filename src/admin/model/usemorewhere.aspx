<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="usemorewhere.aspx.cs" Inherits="admin_model_usemorewhere" %>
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
<tr><td>调用标签</td><td><asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>URL 重写规则</td><td><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="6" Columns="100" /></td></tr>
</table>
</form>
</body>
</html>
