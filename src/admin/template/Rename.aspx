<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Rename.aspx.cs" Inherits="admin_template_Rename" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="Literal1" runat="server" />
<table>
<tr><td>原路径：</td><td><asp:Literal ID="LitPath" runat="server" /><asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>新名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="重命名" OnClick="Button1_Click" /> <input id="Button2" runat="server" type="button" value="取消" onclick="window.close()" /></td></tr>
</table>
</form>
</body>
</html>
