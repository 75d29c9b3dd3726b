<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RelTable.aspx.cs" Inherits="admin_common_RelTable" %>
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
<tr><td>DropDownList1</td><td><asp:DropDownList ID="DropDownList1" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropDownList2</td><td><asp:DropDownList ID="DropDownList2" runat="server" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td></tr>
<tr><td>DropDownList3</td><td><asp:DropDownList ID="DropDownList3" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropDownList4</td><td><asp:DropDownList ID="DropDownList4" runat="server"></asp:DropDownList></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
