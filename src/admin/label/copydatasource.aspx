<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="copydatasource.aspx.cs" Inherits="admin_label_copydatasource" %>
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
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="复制" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
