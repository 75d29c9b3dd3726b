<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportLabel.aspx.cs" Inherits="admin_label_ExportLabel" %>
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
<tr><td>RadioButtonList1</td><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">全部</asp:ListItem><asp:ListItem Value="2">选择</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtLabelId</td><td><asp:TextBox ID="txtLabelId" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="导出" OnClick="Button2_Click" /></td></tr>
<tr><td>GridView1</td><td><asp:GridView ID="GridView1" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
