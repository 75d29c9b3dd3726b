<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DataSourceOrder.aspx.cs" Inherits="admin_label_DataSourceOrder" %>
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
<tr><td>副表字段：</td><td><asp:ListBox ID="ListGuestTable" runat="server" SelectionMode="Multiple"></asp:ListBox></td></tr>
<tr><td>主表字段：</td><td><asp:ListBox ID="ListHostTable" runat="server" SelectionMode="Multiple"></asp:ListBox></td></tr>
<tr><td>LitGuestTable</td><td><asp:Literal ID="LitGuestTable" runat="server" /></td></tr>
<tr><td>LitHostTable</td><td><asp:Literal ID="LitHostTable" runat="server" /></td></tr>
<tr><td>RepOrder</td><td><asp:Repeater ID="RepOrder" runat="server" OnItemCommand="RepOrderItemCommand"><ItemTemplate><div><asp:Label ID="LabName" runat="server" Text='<%# Eval("Name") %>' /> <asp:Label ID="LabDataType" runat="server" Text='<%# Eval("DataType") %>' /> <asp:DropDownList ID="DropLink" runat="server" SelectedValue='<%# Eval("Link") %>'><asp:ListItem Value="ASC">升序</asp:ListItem><asp:ListItem Value="DESC">降序</asp:ListItem></asp:DropDownList> <asp:TextBox ID="OrderId" runat="server" Text='<%# Eval("OrderId") %>' /> <asp:LinkButton ID="LinkUp" runat="server" CommandName="up" CommandArgument='<%# Container.ItemIndex %>' Text="上移" /> <asp:LinkButton ID="LinkDown" runat="server" CommandName="down" CommandArgument='<%# Container.ItemIndex %>' Text="下移" /></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td>Table1</td><td><asp:Panel ID="Table1" runat="server" /></td></tr>
<tr><td>Table2</td><td><asp:Panel ID="Table2" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="下一步" OnClick="Button1_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="上一步" OnClick="Button2_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button3" runat="server" Text="确定" OnClick="Button3_Click" /></td></tr>
</table>
</form>
</body>
</html>
