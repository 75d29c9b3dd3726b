<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectColumn.aspx.cs" Inherits="admin_exam_SelectColumn" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>选择分类</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>选择分类</td><td><NineRays:FlyTreeView ID="ColTree" runat="server" OnPopulateNodes="ColTree_PopulateNodes" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="选择" OnClick="Button1_Click" /></td></tr>
<tr><td>已选分类</td><td><asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><div><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Id") %>' /> <%# Eval("CnName") %> <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">本分类</asp:ListItem><asp:ListItem Value="1">含下级分类</asp:ListItem></asp:RadioButtonList> <asp:RadioButtonList ID="RadioButtonList2" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="and" Selected="True">and</asp:ListItem><asp:ListItem Value="or">or</asp:ListItem></asp:RadioButtonList></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="确定" OnClick="Button2_Click" /></td></tr>
</table>
</form>
</body>
</html>
