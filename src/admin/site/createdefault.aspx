<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createdefault.aspx.cs" Inherits="admin_site_createdefault" %>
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
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="生成后台首页" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
