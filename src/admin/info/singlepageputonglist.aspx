<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="singlepageputonglist.aspx.cs" Inherits="admin_info_singlepageputonglist" %>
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
<tr><td>ClassType</td><td><asp:DropDownList ID="ClassType" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropSinglePageClass</td><td><asp:DropDownList ID="DropSinglePageClass" runat="server"></asp:DropDownList></td></tr>
<tr><td>Layout</td><td><asp:DropDownList ID="Layout" runat="server"></asp:DropDownList></td></tr>
<tr><td>RadioSinglePageUrlForTitle</td><td><asp:RadioButtonList ID="RadioSinglePageUrlForTitle" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>Repeater1</td><td><asp:Repeater ID="Repeater1" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
<tr><td>txtColumn</td><td><asp:TextBox ID="txtColumn" runat="server" /></td></tr>
<tr><td>txtStyleId</td><td><asp:TextBox ID="txtStyleId" runat="server" /></td></tr>
<tr><td>txtStyleName</td><td><asp:Panel ID="txtStyleName" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
