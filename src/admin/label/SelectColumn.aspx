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
<tr><td>Repeater1</td><td><asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate><div><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Id") %>' /> <%# Eval("CnName") %> <asp:DropDownList ID="DropField" runat="server"><asp:ListItem Value="0">不使用</asp:ListItem></asp:DropDownList> <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="=">=</asp:ListItem><asp:ListItem Value="in">in</asp:ListItem><asp:ListItem Value="not in">not in</asp:ListItem><asp:ListItem Value="like">like</asp:ListItem><asp:ListItem Value="not like">not like</asp:ListItem></asp:DropDownList> <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">本栏目</asp:ListItem><asp:ListItem Value="1">含下级栏目</asp:ListItem></asp:RadioButtonList> <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="">结束</asp:ListItem><asp:ListItem Value="and">and</asp:ListItem><asp:ListItem Value="or">or</asp:ListItem></asp:DropDownList></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="选择" OnClick="Button1_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="确定" OnClick="Button2_Click" /></td></tr>
<tr><td>UpdatePanel1</td><td><asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel></td></tr>
</table>
</form>
</body>
</html>
