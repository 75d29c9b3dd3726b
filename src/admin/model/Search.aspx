<%@ Page ValidateRequest="false" Language="C#" AutoEventWireup="true" CodeBehind="Search.aspx.cs" Inherits="admin_model_Search" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 模型搜索 <a href="SearchList.aspx">返回列表</a>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>模型</td><td><asp:DropDownList ID="dropModelName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dropModelName_SelectedIndexChanged"><asp:ListItem Value="0">请选择模型</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>字段</td><td><asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" RepeatColumns="8"><ItemTemplate><a href="javascript:" onclick="ObriLin_InsertText('{D_F_<%# Eval("Name") %>}')"><%# Eval("Alias") %></a></ItemTemplate></asp:DataList></td></tr>
<tr><td>搜索字段</td><td><asp:DataList ID="DataList2" runat="server" RepeatDirection="Horizontal" RepeatColumns="8"><ItemTemplate><a href="javascript:" onclick="window.ObriLin_FocusId='txtFormHtml';ObriLin_InsertText('<%# Eval("Alias") %>：&lt;input type=&quot;text&quot; name=&quot;<%# Eval("Name") %>&quot; /&gt;')"><%# Eval("Alias") %></a></ItemTemplate></asp:DataList></td></tr>
<tr><td>提交方式</td><td><asp:RadioButtonList ID="Radmethod" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="get" Selected="True">get</asp:ListItem><asp:ListItem Value="post">post</asp:ListItem></asp:RadioButtonList> <span id="method" runat="server">get</span></td></tr>
<tr><td>搜索表单</td><td><asp:TextBox ID="txtFormHtml" runat="server" TextMode="MultiLine" Rows="5" Columns="100" onfocus="window.ObriLin_FocusId=this.id" /></td></tr>
<tr><td>布局</td><td><asp:RadioButtonList ID="RadLayout" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Repeater" Selected="True">多行单列</asp:ListItem><asp:ListItem Value="DataList">多行多列</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>列数 / 方向</td><td><div id="DivDataList" runat="server"><asp:TextBox ID="txtColumn" runat="server" Text="1" /><asp:RadioButtonList ID="RadDirection" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Horizontal" Selected="True">横向</asp:ListItem><asp:ListItem Value="Vertical">纵向</asp:ListItem></asp:RadioButtonList></div></td></tr>
<tr><td>表头代码 / 样式</td><td><asp:TextBox ID="txtHeaderHtml" runat="server" TextMode="MultiLine" Rows="3" Columns="100" onfocus="window.ObriLin_FocusId=this.id" /><asp:TextBox ID="txtHeaderStyle" runat="server" /></td></tr>
<tr><td>循环行代码 / 样式</td><td><asp:TextBox ID="txtItemHtml" runat="server" TextMode="MultiLine" Rows="5" Columns="100" onfocus="window.ObriLin_FocusId=this.id" /><asp:TextBox ID="txtItemStyle" runat="server" /></td></tr>
<tr><td>显示模板</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>样式文件</td><td><asp:TextBox ID="txtCssName" runat="server" /></td></tr>
<tr><td>分页样式</td><td><asp:DropDownList ID="DropPager" runat="server"></asp:DropDownList></td></tr>
<tr><td>生成路径</td><td><asp:Literal ID="LitParam" runat="server" /><asp:TextBox ID="txtFilePath" runat="server" Text="/search/" /> 文件名 <asp:TextBox ID="txtFileName" runat="server" /></td></tr>
<tr><td>自定义 Aspx.cs</td><td><asp:RadioButtonList ID="RadAspxcs" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="Button10" runat="server" Text="保存" OnClick="Button10_Click" /> <asp:Button ID="Button17" runat="server" Text="保存并生成" OnClick="Button10_Click" />
</form>
</body>
</html>
