<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="ultimatelist.aspx.cs" Inherits="admin_exam_ultimatelist" %>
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
<tr><td>UltimateColumnType</td><td><asp:DropDownList ID="UltimateColumnType" runat="server"><asp:ListItem Value="2" Selected="True">全部栏目</asp:ListItem><asp:ListItem Value="0">指定栏目</asp:ListItem><asp:ListItem Value="1">当前栏目</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>UltimateIsChildColumn</td><td><asp:CheckBox ID="UltimateIsChildColumn" runat="server" /></td></tr>
<tr><td>含上级栏目：</td><td><asp:CheckBox ID="IsParentColumn" runat="server" /></td></tr>
<tr><td>txtUltimateColumnType</td><td><asp:TextBox ID="txtUltimateColumnType" runat="server" /></td></tr>
<tr><td>txtUltimateInfoNum</td><td><asp:TextBox ID="txtUltimateInfoNum" runat="server" Text="0" /></td></tr>
<tr><td>UltimateLayout</td><td><asp:RadioButtonList ID="UltimateLayout" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="table" Selected="True">表格</asp:ListItem><asp:ListItem Value="div">DIV</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadDirectionList_2</td><td><asp:RadioButtonList ID="RadDirectionList_2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="H" Selected="True">横向</asp:ListItem><asp:ListItem Value="V">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtUltimateColumn</td><td><asp:TextBox ID="txtUltimateColumn" runat="server" Text="1" /></td></tr>
<tr><td>txtDivRepP2</td><td><asp:TextBox ID="txtDivRepP2" runat="server" Text="p" /></td></tr>
<tr><td>txtDivRepId2</td><td><asp:TextBox ID="txtDivRepId2" runat="server" /></td></tr>
<tr><td>txtDivRepClass2</td><td><asp:TextBox ID="txtDivRepClass2" runat="server" /></td></tr>
<tr><td>Repeater3</td><td><asp:Repeater ID="Repeater3" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtUltimateStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtUltimateStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a>(<%# Eval("StyleId") %>) </ItemTemplate></asp:Repeater></td></tr>
<tr><td>Repeater6</td><td><asp:Repeater ID="Repeater6" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtUltimateStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtUltimateStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a>(<%# Eval("StyleId") %>) </ItemTemplate></asp:Repeater></td></tr>
<tr><td>txtUltimateStyleName</td><td><asp:TextBox ID="txtUltimateStyleName" runat="server" /></td></tr>
<tr><td>txtUltimateStyleId</td><td><asp:TextBox ID="txtUltimateStyleId" runat="server" /></td></tr>
<tr><td>txtUltimateDateRange</td><td><asp:TextBox ID="txtUltimateDateRange" runat="server" /></td></tr>
<tr><td>排序方式：</td><td><asp:TextBox ID="txtOrderName" runat="server" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="id desc" /></td></tr>
<tr><td>标题长度：</td><td><asp:TextBox ID="txtLength" runat="server" Text="0" /></td></tr>
<tr><td>日期格式：</td><td><asp:TextBox ID="txtFormatTimeName" runat="server" /></td></tr>
<tr><td>日期格式代码：</td><td><asp:TextBox ID="txtFormatTimeId" runat="server" /></td></tr>
<tr><td>txtUltimateRowInsert</td><td><asp:TextBox ID="txtUltimateRowInsert" runat="server" /></td></tr>
<tr><td>txtUltimateInsertHtml</td><td><asp:TextBox ID="txtUltimateInsertHtml" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>每页条数：</td><td><asp:TextBox ID="txtPageSize" runat="server" Text="10" /></td></tr>
<tr><td>数字页码个数：</td><td><asp:TextBox ID="NumericText" runat="server" Text="10" /></td></tr>
<tr><td>首页文字：</td><td><asp:TextBox ID="FirstPageText" runat="server" /></td></tr>
<tr><td>上一页文字：</td><td><asp:TextBox ID="PrevPageText" runat="server" /></td></tr>
<tr><td>下一页文字：</td><td><asp:TextBox ID="NextPageText" runat="server" /></td></tr>
<tr><td>尾页文字：</td><td><asp:TextBox ID="LastPageText" runat="server" /></td></tr>
<tr><td>分页样式名：</td><td><asp:TextBox ID="txtCssName" runat="server" /></td></tr>
<tr><td>分页样式：</td><td><asp:DropDownList ID="DropPager" runat="server"></asp:DropDownList></td></tr>
<tr><td></td><td><asp:Button ID="Button5" runat="server" Text="确定" OnClick="Button5_Click" /></td></tr>
<tr><td>LitMsg</td><td><asp:Literal ID="LitMsg" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
