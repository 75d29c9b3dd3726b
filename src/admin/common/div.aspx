<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="div.aspx.cs" Inherits="admin_common_div" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 插入 DIV
<table>
<tr><td>id</td><td><asp:TextBox ID="txtId" runat="server" /></td></tr>
<tr><td>class</td><td><asp:TextBox ID="txtClass" runat="server" /></td></tr>
<tr><td>style</td><td><asp:TextBox ID="txtStyle" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
