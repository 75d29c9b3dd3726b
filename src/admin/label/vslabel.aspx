<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="vslabel.aspx.cs" Inherits="admin_label_vslabel" %>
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
<tr><td>ButCssName</td><td><asp:Panel ID="ButCssName" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button7" runat="server" Text="信息地址" /></td></tr>
<tr><td>所属分类：</td><td><asp:DropDownList ID="Class" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>DataList1</td><td><asp:Repeater ID="DataList1" runat="server"><ItemTemplate><%# Eval("FieldName") %> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>DataList_1</td><td><asp:Panel ID="DataList_1" runat="server" /></td></tr>
<tr><td>DataList_2</td><td><asp:Panel ID="DataList_2" runat="server" /></td></tr>
<tr><td>DataList_3</td><td><asp:Panel ID="DataList_3" runat="server" /></td></tr>
<tr><td>DivDataSource</td><td><div id="DivDataSource" runat="server"></div></td></tr>
<tr><td>DivDataSource_1</td><td><div id="DivDataSource_1" runat="server"></div></td></tr>
<tr><td>DivDataSource_2</td><td><div id="DivDataSource_2" runat="server"></div></td></tr>
<tr><td>DivLink</td><td><div id="DivLink" runat="server"></div></td></tr>
<tr><td>数据源：</td><td><asp:DropDownList ID="DropDataSource" runat="server" OnSelectedIndexChanged="DropDataSource_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">请选择数据源</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>DropDownList_0</td><td><asp:Panel ID="DropDownList_0" runat="server" /></td></tr>
<tr><td>DropDownList_1</td><td><asp:Panel ID="DropDownList_1" runat="server" /></td></tr>
<tr><td>DropDownList_2</td><td><asp:Panel ID="DropDownList_2" runat="server" /></td></tr>
<tr><td>标签类型：</td><td><asp:DropDownList ID="DropLinkType" runat="server"><asp:ListItem Value="1" Selected="True">静态内容</asp:ListItem><asp:ListItem Value="2">数据源</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>文本字段：</td><td><asp:DropDownList ID="DropTextField" runat="server"></asp:DropDownList></td></tr>
<tr><td>值字段：</td><td><asp:DropDownList ID="DropValueField" runat="server"></asp:DropDownList></td></tr>
<tr><td>默认控件名：</td><td><asp:RadioButtonList ID="IsDefault" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>预编译：</td><td><asp:RadioButtonList ID="IsGarvanex" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>生成静态：</td><td><asp:RadioButtonList ID="IsHtml" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>分页：</td><td><asp:RadioButtonList ID="IsPage" runat="server" RepeatDirection="Horizontal" OnSelectedIndexChanged="IsPage_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>数字页码个数：</td><td><asp:TextBox ID="NumericText" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>控件：</td><td><asp:RadioButtonList ID="RadControl" runat="server" RepeatDirection="Horizontal" OnSelectedIndexChanged="RadControl_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="repeater" Selected="True">Repeater</asp:ListItem><asp:ListItem Value="datalist">DataList</asp:ListItem><asp:ListItem Value="dropdownlist">DropDownList</asp:ListItem><asp:ListItem Value="radiobuttonlist">RadioButtonList</asp:ListItem><asp:ListItem Value="treeview">TreeView</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadDirection</td><td><asp:RadioButtonList ID="RadDirection" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Horizontal" Selected="True">横向</asp:ListItem><asp:ListItem Value="Vertical">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadDropIsDefault</td><td><asp:RadioButtonList ID="RadDropIsDefault" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Visible" Selected="True">显示</asp:ListItem><asp:ListItem Value="Hidden">隐藏</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadRadDirection</td><td><asp:RadioButtonList ID="RadRadDirection" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Horizontal" Selected="True">横向</asp:ListItem><asp:ListItem Value="Vertical">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioButtonList_1</td><td><asp:Panel ID="RadioButtonList_1" runat="server" /></td></tr>
<tr><td>RadioButtonList_2</td><td><asp:Panel ID="RadioButtonList_2" runat="server" /></td></tr>
<tr><td>RadioRepeatLayout</td><td><asp:RadioButtonList ID="RadioRepeatLayout" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Table" Selected="True">Table</asp:ListItem><asp:ListItem Value="Flow">Flow</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Repeater_1</td><td><asp:Panel ID="Repeater_1" runat="server" /></td></tr>
<tr><td>每行列数：</td><td><asp:TextBox ID="txtColumn" runat="server" /></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>控件名：</td><td><asp:TextBox ID="txtControlId" runat="server" /></td></tr>
<tr><td>分页样式名：</td><td><asp:TextBox ID="txtCssName" runat="server" /></td></tr>
<tr><td>txtDropText</td><td><asp:TextBox ID="txtDropText" runat="server" /></td></tr>
<tr><td>txtDropValue</td><td><asp:TextBox ID="txtDropValue" runat="server" /></td></tr>
<tr><td>头部 HTML：</td><td><asp:TextBox ID="txtHeaderHtml" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>循环行模板：</td><td><asp:TextBox ID="txtItemHtml" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>链接地址：</td><td><asp:TextBox ID="txtOutUrl" runat="server" /></td></tr>
<tr><td>每页条数：</td><td><asp:TextBox ID="txtPageSize" runat="server" Text="10" /></td></tr>
<tr><td>txtRadColumn</td><td><asp:TextBox ID="txtRadColumn" runat="server" /></td></tr>
<tr><td>模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
