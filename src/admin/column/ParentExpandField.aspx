<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ParentExpandField.aspx.cs" Inherits="admin_column_ParentExpandField" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 选择要继承的上级栏目扩展字段
<table>
<asp:Repeater ID="RepExpandField" runat="server">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("FieldId") %>' Visible="false" /></td><td><%# Eval("Alias") %></td><td><%# Eval("FieldData") %></td><td><%# Eval("Description") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
