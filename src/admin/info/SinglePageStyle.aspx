<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SinglePageStyle.aspx.cs" Inherits="admin_info_singlepagestyle" %>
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
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>StyleClass</td><td><asp:DropDownList ID="StyleClass" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtHtml</td><td><asp:TextBox ID="txtHtml" runat="server" /></td></tr>
<tr><td>txtName</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
