<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RelTable.aspx.cs" Inherits="admin_common_RelTable" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 关联表
<table>
<tr><td>主表字段</td><td><asp:DropDownList ID="DropDownList1" runat="server"></asp:DropDownList></td></tr>
<tr><td>从表</td><td><asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>从表关联字段</td><td><asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>从表返回字段</td><td><asp:DropDownList ID="DropDownList4" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
