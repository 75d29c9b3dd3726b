<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="specialzhanshi.aspx.cs" Inherits="admin_special_specialzhanshi" %>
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
<tr><td>专题</td><td><asp:ListBox ID="ClassList" runat="server" SelectionMode="Multiple" Rows="8" /></td></tr>
<tr><td>类型</td><td><asp:RadioButtonList ID="ClassType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">选中的专题</asp:ListItem><asp:ListItem Value="2">当前专题</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>范围</td><td><asp:CheckBox ID="CheckIsMyColumn" runat="server" Text="含本专题" Checked="True" /> <asp:CheckBox ID="CheckIsChildColumn" runat="server" Text="含下级专题" />
 <asp:RadioButtonList ID="RadioChild" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">直接下级</asp:ListItem><asp:ListItem Value="2">全部下级</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排列</td><td><asp:RadioButtonList ID="Layout" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">横向</asp:ListItem><asp:ListItem Value="2">纵向</asp:ListItem></asp:RadioButtonList> 每行 <asp:TextBox ID="txtColumn" runat="server" Text="1" /> 个</td></tr>
<tr><td>样式</td><td><asp:TextBox ID="txtStyleName" runat="server" /><asp:TextBox ID="txtStyleId" runat="server" style="display:none" />
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtStyleId').value='<%# Eval("StyleId") %>';ObriLin_$('txtStyleName').value=this.innerHTML"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="插入标签" OnClick="Button1_Click" />
</form>
</body>
</html>
