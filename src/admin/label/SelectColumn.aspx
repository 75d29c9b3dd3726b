<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectColumn.aspx.cs" Inherits="admin_label_SelectColumn" %>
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
<tr><td>ColTree</td><td><NineRays:FlyTreeView ID="ColTree" runat="server" OnPopulateNodes="ColTree_PopulateNodes" /></td></tr>
<tr><td>Repeater1</td><td><asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" /></td></tr>
<tr><td>Button2</td><td><asp:Button ID="Button2" runat="server" Text="Button2" OnClick="Button2_Click" /></td></tr>
<tr><td>UpdatePanel1</td><td><asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel></td></tr>
</table>
</form>
</body>
</html>
