<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="putonglist.aspx.cs" Inherits="admin_label_putonglist" %>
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
<tr><td>栏目：</td><td><asp:DropDownList ID="ColumnType" runat="server"><asp:ListItem Value="2" Selected="True">全部栏目</asp:ListItem><asp:ListItem Value="0">指定栏目</asp:ListItem><asp:ListItem Value="1">当前栏目</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>含下级栏目：</td><td><asp:CheckBox ID="IsChildColumn" runat="server" /></td></tr>
<tr><td>含上级栏目：</td><td><asp:CheckBox ID="IsParentColumn" runat="server" /></td></tr>
<tr><td>指定栏目：</td><td><asp:TextBox ID="txtSelectColumn" runat="server" /></td></tr>
<tr><td>信息条数：</td><td><asp:TextBox ID="txtInfoNum" runat="server" Text="10" /></td></tr>
<tr><td>排版：</td><td><asp:RadioButtonList ID="Layout" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="table" Selected="True">表格</asp:ListItem><asp:ListItem Value="div">DIV</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadDirectionList_1</td><td><asp:RadioButtonList ID="RadDirectionList_1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="H" Selected="True">横向</asp:ListItem><asp:ListItem Value="V">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>每行列数：</td><td><asp:TextBox ID="txtColumn" runat="server" Text="1" /></td></tr>
<tr><td>每项的标签：</td><td><asp:TextBox ID="txtDivRepP" runat="server" Text="p" /></td></tr>
<tr><td>DIV 的 id：</td><td><asp:TextBox ID="txtDivRepId" runat="server" /></td></tr>
<tr><td>DIV 的 class：</td><td><asp:TextBox ID="txtDivRepClass" runat="server" /></td></tr>
<tr><td>Repeater1</td><td><asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a>(<%# Eval("StyleId") %>) </ItemTemplate></asp:Repeater></td></tr>
<tr><td>Repeater5</td><td><asp:Repeater ID="Repeater5" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a>(<%# Eval("StyleId") %>) </ItemTemplate></asp:Repeater></td></tr>
<tr><td>样式：</td><td><asp:TextBox ID="txtStyleName" runat="server" /></td></tr>
<tr><td>样式编号：</td><td><asp:TextBox ID="txtStyleId" runat="server" /></td></tr>
<tr><td>最近几天：</td><td><asp:TextBox ID="txtDateRange" runat="server" /></td></tr>
<tr><td>排序方式：</td><td><asp:TextBox ID="txtOrderName" runat="server" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="id desc" /></td></tr>
<tr><td>标题长度：</td><td><asp:TextBox ID="txtLength" runat="server" Text="0" /></td></tr>
<tr><td>日期格式：</td><td><asp:TextBox ID="txtFormatTimeName" runat="server" /></td></tr>
<tr><td>日期格式代码：</td><td><asp:TextBox ID="txtFormatTimeId" runat="server" /></td></tr>
<tr><td>条件：</td><td><asp:CheckBoxList ID="ChkWhere" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td></tr>
<tr><td>条件连接：</td><td><asp:RadioButtonList ID="radioLink" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="and" Selected="True">and</asp:ListItem><asp:ListItem Value="or">or</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>每几条插入：</td><td><asp:TextBox ID="txtRowInsert" runat="server" /></td></tr>
<tr><td>插入的 HTML：</td><td><asp:TextBox ID="txtInsertHtml" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>ajax1</td><td><asp:CheckBox ID="ajax1" runat="server" /></td></tr>
<tr><td>ajax2</td><td><asp:CheckBox ID="ajax2" runat="server" /></td></tr>
<tr><td>Timer</td><td><asp:TextBox ID="Timer" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" /></td></tr>
<tr><td>LitMsg</td><td><asp:Literal ID="LitMsg" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
