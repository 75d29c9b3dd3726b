<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Table.aspx.cs" Inherits="admin_common_Table" %>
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
<tr><td>dropHeight</td><td><asp:DropDownList ID="dropHeight" runat="server"></asp:DropDownList></td></tr>
<tr><td>dropWidth</td><td><asp:DropDownList ID="dropWidth" runat="server"></asp:DropDownList></td></tr>
<tr><td>dropalign</td><td><asp:DropDownList ID="dropalign" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtBorder</td><td><asp:TextBox ID="txtBorder" runat="server" /></td></tr>
<tr><td>txtBorderColor</td><td><asp:TextBox ID="txtBorderColor" runat="server" /></td></tr>
<tr><td>txtCol</td><td><asp:TextBox ID="txtCol" runat="server" /></td></tr>
<tr><td>txtCss</td><td><asp:TextBox ID="txtCss" runat="server" /></td></tr>
<tr><td>txtHeight</td><td><asp:TextBox ID="txtHeight" runat="server" /></td></tr>
<tr><td>txtRow</td><td><asp:TextBox ID="txtRow" runat="server" /></td></tr>
<tr><td>txtStyle</td><td><asp:TextBox ID="txtStyle" runat="server" /></td></tr>
<tr><td>txtWidth</td><td><asp:TextBox ID="txtWidth" runat="server" /></td></tr>
<tr><td>txtbackground</td><td><asp:Panel ID="txtbackground" runat="server" /></td></tr>
<tr><td>txtbgColor</td><td><asp:TextBox ID="txtbgColor" runat="server" /></td></tr>
<tr><td>txtcellpadding</td><td><asp:TextBox ID="txtcellpadding" runat="server" /></td></tr>
<tr><td>txtcellspacing</td><td><asp:TextBox ID="txtcellspacing" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
