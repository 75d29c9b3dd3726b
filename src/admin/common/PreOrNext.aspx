<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PreOrNext.aspx.cs" Inherits="admin_common_PreOrNext" %>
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
<tr><td>显示字段</td><td><asp:DropDownList ID="DropDownList1" runat="server"></asp:DropDownList></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
