<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="ultimatelist.aspx.cs" Inherits="admin_exam_ultimatelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>试卷终极列表标签</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>分类</td><td><asp:DropDownList ID="UltimateColumnType" runat="server"><asp:ListItem Value="2" Selected="True">全部分类</asp:ListItem><asp:ListItem Value="0">指定分类</asp:ListItem><asp:ListItem Value="1">当前分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>含下级分类</td><td><asp:CheckBox ID="UltimateIsChildColumn" runat="server" /></td></tr>
<tr><td>含上级分类</td><td><asp:CheckBox ID="IsParentColumn" runat="server" /></td></tr>
<tr><td>条件</td><td><asp:TextBox ID="txtUltimateColumnType" runat="server" /></td></tr>
<tr><td>试卷条数（0 不限）</td><td><asp:TextBox ID="txtUltimateInfoNum" runat="server" Text="0" /></td></tr>
<tr><td>排版</td><td><asp:RadioButtonList ID="UltimateLayout" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="table" Selected="True">表格</asp:ListItem><asp:ListItem Value="div">DIV</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>方向</td><td><asp:RadioButtonList ID="RadDirectionList_2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="H" Selected="True">横向</asp:ListItem><asp:ListItem Value="V">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>每行列数</td><td><asp:TextBox ID="txtUltimateColumn" runat="server" Text="1" /></td></tr>
<tr><td>每项的标签</td><td><asp:TextBox ID="txtDivRepP2" runat="server" Text="p" /></td></tr>
<tr><td>DIV 的 id</td><td><asp:TextBox ID="txtDivRepId2" runat="server" /></td></tr>
<tr><td>DIV 的 class</td><td><asp:TextBox ID="txtDivRepClass2" runat="server" /></td></tr>
<tr><td>样式</td><td><asp:Repeater ID="Repeater3" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtUltimateStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtUltimateStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a>(<%# Eval("StyleId") %>) </ItemTemplate></asp:Repeater><br /><asp:Repeater ID="Repeater6" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtUltimateStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtUltimateStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a>(<%# Eval("StyleId") %>) </ItemTemplate></asp:Repeater></td></tr>
<tr><td>样式编号</td><td><asp:TextBox ID="txtUltimateStyleId" runat="server" /> <input type="text" id="txtUltimateStyleName" readonly="readonly" /></td></tr>
<tr><td>日期范围</td><td><asp:TextBox ID="txtUltimateDateRange" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="id desc" /></td></tr>
<tr><td>标题长度</td><td><asp:TextBox ID="txtLength" runat="server" Text="0" /></td></tr>
<tr><td>日期格式</td><td><asp:TextBox ID="txtFormatTimeId" runat="server" /></td></tr>
<tr><td>每几条插入</td><td><asp:TextBox ID="txtUltimateRowInsert" runat="server" /></td></tr>
<tr><td>插入的 HTML</td><td><asp:TextBox ID="txtUltimateInsertHtml" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>每页条数</td><td><asp:TextBox ID="txtPageSize" runat="server" Text="10" /></td></tr>
<tr><td>数字页码个数</td><td><asp:TextBox ID="NumericText" runat="server" Text="10" /></td></tr>
<tr><td>首页</td><td><asp:TextBox ID="FirstPageText" runat="server" /></td></tr>
<tr><td>上一页</td><td><asp:TextBox ID="PrevPageText" runat="server" /></td></tr>
<tr><td>下一页</td><td><asp:TextBox ID="NextPageText" runat="server" /></td></tr>
<tr><td>尾页</td><td><asp:TextBox ID="LastPageText" runat="server" /></td></tr>
<tr><td>分页 CSS</td><td><asp:TextBox ID="txtCssName" runat="server" /></td></tr>
<tr><td>分页样式</td><td><asp:DropDownList ID="DropPager" runat="server"></asp:DropDownList></td></tr>
<tr><td></td><td><asp:Button ID="Button5" runat="server" Text="确定" OnClick="Button5_Click" /></td></tr>
</table>
</form>
</body>
</html>
