<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selectExportLabel.aspx.cs" Inherits="admin_label_selectExportLabel" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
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
<tr><td>位置：</td><td><asp:Literal ID="LitStyleClass" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td></td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
<tr><td>列表：</td><td><asp:Repeater ID="RepLabel" runat="server"><ItemTemplate><div><asp:CheckBox ID="CheckBox1" runat="server" /> <asp:Literal ID="Literal1" runat="server" Text='<%# Eval("LabelId") %>' /> <%# Eval("Name") %></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td>分类：</td><td><asp:Repeater ID="RepLabelClass" runat="server"><ItemTemplate><a href="?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td></td><td><asp:Button ID="ButExport" runat="server" Text="ButExport" OnClick="ButExport_Click" /></td></tr>
</table>
</form>
</body>
</html>
