<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetSinglePage.aspx.cs" Inherits="ObriLin.ADMIN.admin_info_SetSinglePage" %>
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
<tr><td>ChImg</td><td><asp:CheckBox ID="ChImg" runat="server" /></td></tr>
<tr><td>CheckIsOutUrl</td><td><asp:CheckBox ID="CheckIsOutUrl" runat="server" /></td></tr>
<tr><td>Chswf</td><td><asp:CheckBox ID="Chswf" runat="server" /></td></tr>
<tr><td>ExpandName</td><td><asp:DropDownList ID="ExpandName" runat="server"></asp:DropDownList></td></tr>
<tr><td>LitContent</td><td><asp:Literal ID="LitContent" runat="server" /></td></tr>
<tr><td>LitJs</td><td><asp:Literal ID="LitJs" runat="server" /></td></tr>
<tr><td>OutUrl</td><td><div id="OutUrl" runat="server"></div></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>SinglePageClass</td><td><asp:DropDownList ID="SinglePageClass" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtClick</td><td><asp:TextBox ID="txtClick" runat="server" /></td></tr>
<tr><td>txtContent</td><td><asp:TextBox ID="txtContent" runat="server" /></td></tr>
<tr><td>txtDescription</td><td><asp:TextBox ID="txtDescription" runat="server" /></td></tr>
<tr><td>txtEnName</td><td><asp:TextBox ID="txtEnName" runat="server" /></td></tr>
<tr><td>txtFileName</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
<tr><td>txtFilePath</td><td><asp:TextBox ID="txtFilePath" runat="server" /></td></tr>
<tr><td>txtImage</td><td><asp:TextBox ID="txtImage" runat="server" /></td></tr>
<tr><td>txtKeywords</td><td><asp:TextBox ID="txtKeywords" runat="server" /></td></tr>
<tr><td>txtMobileTemplate</td><td><asp:TextBox ID="txtMobileTemplate" runat="server" /></td></tr>
<tr><td>txtOrderId</td><td><asp:TextBox ID="txtOrderId" runat="server" /></td></tr>
<tr><td>txtOutUrl</td><td><asp:TextBox ID="txtOutUrl" runat="server" /></td></tr>
<tr><td>txtTemplate</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
