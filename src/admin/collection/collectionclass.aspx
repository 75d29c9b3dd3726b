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
<tr><td></td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>上级分类</td><td><asp:DropDownList ID="ParentId" runat="server"><asp:ListItem Value="0">顶级分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
