<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormInfo.aspx.cs" Inherits="admin_info_FormInfo" %>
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
<tr><td>DropTable</td><td><asp:DropDownList ID="DropTable" runat="server"></asp:DropDownList></td></tr>
<tr><td>ExpandName</td><td><asp:DropDownList ID="ExpandName" runat="server"></asp:DropDownList></td></tr>
<tr><td>FileUsingType</td><td><asp:DropDownList ID="FileUsingType" runat="server"></asp:DropDownList></td></tr>
<tr><td>InfoSaveDir</td><td><asp:DropDownList ID="InfoSaveDir" runat="server"></asp:DropDownList></td></tr>
<tr><td>IsCreateHtml</td><td><asp:RadioButtonList ID="IsCreateHtml" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>txtFolder</td><td><asp:TextBox ID="txtFolder" runat="server" /></td></tr>
<tr><td>txtName</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>txtTemplate</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
