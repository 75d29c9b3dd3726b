<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="infobrowse.aspx.cs" Inherits="admin_label_infobrowse" %>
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
<tr><td>Repeater2</td><td><asp:Repeater ID="Repeater2" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtInfoBrowseStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtInfoBrowseStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>Repeater7</td><td><asp:Repeater ID="Repeater7" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtInfoBrowseStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtInfoBrowseStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>txtInfoBrowseStyleName</td><td><asp:TextBox ID="txtInfoBrowseStyleName" runat="server" /></td></tr>
<tr><td>txtInfoBrowseStyleId</td><td><asp:TextBox ID="txtInfoBrowseStyleId" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button3" runat="server" Text="确定" OnClick="Button3_Click" /></td></tr>
</table>
</form>
</body>
</html>
