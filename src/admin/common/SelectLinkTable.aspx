<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectLinkTable.aspx.cs" Inherits="admin_common_SelectLinkTable" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>ListTable</td><td><asp:ListBox ID="ListTable" runat="server"></asp:ListBox></td></tr>
<tr><td>DropFieldValue</td><td><asp:DropDownList ID="DropFieldValue" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropFieldText</td><td><asp:DropDownList ID="DropFieldText" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtTopNum</td><td><asp:TextBox ID="txtTopNum" runat="server" /></td></tr>
<tr><td>txtwhere</td><td><asp:TextBox ID="txtwhere" runat="server" /></td></tr>
<tr><td>txtorder</td><td><asp:TextBox ID="txtorder" runat="server" /></td></tr>
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" /></td></tr>
<tr><td>UpdatePanel1</td><td><asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel></td></tr>
</table>
</form>
</body>
</html>
