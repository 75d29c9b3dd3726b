<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectLinkTable.aspx.cs" Inherits="admin_common_SelectLinkTable" %>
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
<asp:Image ID="P_Go" runat="server" /> 选择关联表
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><td>表</td><td><asp:ListBox ID="ListTable" runat="server" Rows="10" AutoPostBack="true" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged"></asp:ListBox></td></tr>
<tr><td>Value 字段</td><td><asp:DropDownList ID="DropFieldValue" runat="server"></asp:DropDownList></td></tr>
<tr><td>Text 字段</td><td><asp:DropDownList ID="DropFieldText" runat="server"></asp:DropDownList></td></tr>
<tr><td>条数</td><td><asp:TextBox ID="txtTopNum" runat="server" Text="0" /></td></tr>
<tr><td>条件</td><td><asp:TextBox ID="txtwhere" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtorder" runat="server" /></td></tr>
</table>
</ContentTemplate></asp:UpdatePanel>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
