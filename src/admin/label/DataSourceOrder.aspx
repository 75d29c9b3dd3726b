<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DataSourceOrder.aspx.cs" Inherits="admin_label_DataSourceOrder" %>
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
<tr><td>ListGuestTable</td><td><asp:ListBox ID="ListGuestTable" runat="server"></asp:ListBox></td></tr>
<tr><td>ListHostTable</td><td><asp:ListBox ID="ListHostTable" runat="server"></asp:ListBox></td></tr>
<tr><td>LitGuestTable</td><td><asp:Literal ID="LitGuestTable" runat="server" /></td></tr>
<tr><td>LitHostTable</td><td><asp:Literal ID="LitHostTable" runat="server" /></td></tr>
<tr><td>RepOrder</td><td><asp:DropDownList ID="RepOrder" runat="server"></asp:DropDownList></td></tr>
<tr><td>Table1</td><td><asp:Panel ID="Table1" runat="server" /></td></tr>
<tr><td>Table2</td><td><asp:Panel ID="Table2" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="Button2" OnClick="Button2_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button3" runat="server" Text="Button3" OnClick="Button3_Click" /></td></tr>
</table>
</form>
</body>
</html>
