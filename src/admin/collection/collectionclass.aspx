<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="collectionclass.aspx.cs" Inherits="admin_collection_collectionclass" %>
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
<tr><td>txtName</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>ParentId</td><td><asp:DropDownList ID="ParentId" runat="server"><asp:ListItem Value="0">顶级分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>txtContent</td><td><asp:TextBox ID="txtContent" runat="server" /></td></tr>
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
