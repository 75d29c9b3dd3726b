<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="columnzhanshi.aspx.cs" Inherits="admin_label_columnzhanshi" %>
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
<tr><td>栏目来源：</td><td><asp:RadioButtonList ID="RadTransfer" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">指定栏目</asp:ListItem><asp:ListItem Value="2">当前栏目</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>栏目个数：</td><td><asp:TextBox ID="txtColumnNum" runat="server" /></td></tr>
<tr><td>Repeater4</td><td><asp:Repeater ID="Repeater4" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtColNavStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtColNavStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>Repeater8</td><td><asp:Repeater ID="Repeater8" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtColNavStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtColNavStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>样式：</td><td><asp:TextBox ID="txtColNavStyleName" runat="server" /></td></tr>
<tr><td>样式编号：</td><td><asp:TextBox ID="txtColNavStyleId" runat="server" /></td></tr>
<tr><td>排版：</td><td><asp:RadioButtonList ID="RadNavigationLayout" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="table" Selected="True">表格</asp:ListItem><asp:ListItem Value="div">DIV</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadDirectionList_3</td><td><asp:RadioButtonList ID="RadDirectionList_3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="H" Selected="True">横向</asp:ListItem><asp:ListItem Value="V">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>每行列数：</td><td><asp:TextBox ID="txtNavigationColumn" runat="server" /></td></tr>
<tr><td>txtDivRepP3</td><td><asp:TextBox ID="txtDivRepP3" runat="server" /></td></tr>
<tr><td>txtDivRepId3</td><td><asp:TextBox ID="txtDivRepId3" runat="server" /></td></tr>
<tr><td>txtDivRepClass3</td><td><asp:TextBox ID="txtDivRepClass3" runat="server" /></td></tr>
<tr><td>ListFieldName</td><td><asp:ListBox ID="ListFieldName" runat="server" OnSelectedIndexChanged="ListFieldName_SelectedIndexChanged" AutoPostBack="true"></asp:ListBox></td></tr>
<tr><td id="tdFieldName" runat="server">tdFieldName</td></tr>
<tr><td>栏目：</td><td><asp:ListBox ID="ColumnList" runat="server" SelectionMode="Multiple"></asp:ListBox></td></tr>
<tr><td>UpdatePanel7</td><td><asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel></td></tr>
<tr><td>CheckIsMyColumn</td><td><asp:CheckBox ID="CheckIsMyColumn" runat="server" /></td></tr>
<tr><td>CheckIsChildColumn</td><td><asp:CheckBox ID="CheckIsChildColumn" runat="server" /></td></tr>
<tr><td>RadioChild</td><td><asp:RadioButtonList ID="RadioChild" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">全部下级</asp:ListItem><asp:ListItem Value="2">直接下级</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>ChColNavAjax</td><td><asp:CheckBox ID="ChColNavAjax" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button8" runat="server" Text="确定" OnClick="Button8_Click" /></td></tr>
<tr><td>LitMsg</td><td><asp:Literal ID="LitMsg" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
