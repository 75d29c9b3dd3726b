<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetExpandField.aspx.cs" Inherits="admin_column_SetExpandField" %>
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
<asp:Image ID="P_Go" runat="server" /> <a href="ColumnList.aspx">栏目管理</a><asp:Literal ID="LitColumn" runat="server" /> &gt;&gt; <asp:Literal ID="Literal1" runat="server" /> &gt;&gt; 设置扩展字段
<table>
<tr><td>字段名称：</td><td><asp:TextBox ID="Alias" runat="server" /></td></tr>
<tr><td>字段说明：</td><td><asp:TextBox ID="Description" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>是否必填：</td><td><asp:RadioButtonList ID="IsNotNull" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>验证规则：</td><td><asp:DropDownList ID="DropRegex" runat="server"><asp:ListItem Value="0">不验证</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>字段类型：</td><td><asp:RadioButtonList ID="FieldData" runat="server" RepeatDirection="Horizontal" onclick="SelFieldType()">
<asp:ListItem Value="text" Selected="True">单行文本</asp:ListItem><asp:ListItem Value="multiple">多行文本</asp:ListItem><asp:ListItem Value="date">日期时间</asp:ListItem>
<asp:ListItem Value="bit">是/否</asp:ListItem><asp:ListItem Value="int">数字</asp:ListItem><asp:ListItem Value="radio">选项</asp:ListItem></asp:RadioButtonList></td></tr>
<tbody id="Type_text">
<tr><td>文本长度：</td><td><asp:TextBox ID="Text_TextLength" runat="server" Text="50" /></td></tr>
<tr><td>是否密码框：</td><td><asp:RadioButtonList ID="Text_IsPassWord" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>默认值：</td><td><asp:TextBox ID="Text_DefaultValue" runat="server" /></td></tr>
</tbody>
<tbody id="Type_multiple" style="display:none">
<tr><td>编辑方式：</td><td><asp:RadioButtonList ID="Multiple_IsHtml" runat="server" RepeatDirection="Horizontal" onclick="SelMultiple()"><asp:ListItem Value="1" Selected="True">HTML编辑器</asp:ListItem><asp:ListItem Value="0">纯文本</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="Multiple_1"><td>编辑器：</td><td><asp:DropDownList ID="Multiple_IsEditor" runat="server"><asp:ListItem Value="1">完整工具栏</asp:ListItem><asp:ListItem Value="2">简洁工具栏</asp:ListItem></asp:DropDownList>
宽：<asp:TextBox ID="Multiple_1_Width" runat="server" Text="100%" /> 高：<asp:TextBox ID="Multiple_1_Height" runat="server" Text="300" />
<asp:CheckBox ID="Multiple_1_SavePic" runat="server" Text="保存远程图片" /> <asp:CheckBox ID="Multiple_1_SaveSwf" runat="server" Text="保存远程Flash" /></td></tr>
<tr id="Multiple_0" style="display:none"><td>文本框：</td><td>宽：<asp:TextBox ID="Multiple_0_Width" runat="server" Text="400" /> 高：<asp:TextBox ID="Multiple_0_Height" runat="server" Text="100" /></td></tr>
</tbody>
<tbody id="Type_date" style="display:none">
<tr><td>保存类型：</td><td><asp:RadioButtonList ID="Date_Data" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="datetime" Selected="True">日期型</asp:ListItem><asp:ListItem Value="nvarchar">文本型</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>格式：</td><td><asp:RadioButtonList ID="Date_GeShi" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="yyyy-MM-dd" Selected="True">年-月-日</asp:ListItem><asp:ListItem Value="yyyy-MM-dd HH:mm:ss">年-月-日 时:分:秒</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_bit" style="display:none">
<tr><td>排列方向：</td><td><asp:RadioButtonList ID="BitType_Direction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Horizontal" Selected="True">横向</asp:ListItem><asp:ListItem Value="Vertical">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示为：</td><td><asp:RadioButtonList ID="Bit_GeShi" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="radio" Selected="True">单选按钮</asp:ListItem><asp:ListItem Value="checkbox">复选框</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type_int" style="display:none">
<tr><td>数字长度：</td><td><asp:TextBox ID="txtInt" runat="server" Text="10" /></td></tr>
</tbody>
<tbody id="Type_radio" style="display:none">
<tr><td>选项文字：</td><td><asp:TextBox ID="RadioType_Name" runat="server" /> 多个用 | 分开，如 男|女</td></tr>
<tr><td>选项值：</td><td><asp:TextBox ID="RadioType_Id" runat="server" /> 与选项文字一一对应，如 1|2</td></tr>
<tr><td>默认值：</td><td><asp:TextBox ID="RadioType_Default" runat="server" /></td></tr>
<tr><td>类型：</td><td><asp:RadioButtonList ID="RadioType_Type" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="radio" Selected="True">单选按钮</asp:ListItem><asp:ListItem Value="checkbox">复选框</asp:ListItem><asp:ListItem Value="select">下拉列表</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排列方向：</td><td><asp:RadioButtonList ID="RadioType_Direction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Horizontal" Selected="True">横向</asp:ListItem><asp:ListItem Value="Vertical">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>每行列数：</td><td><asp:TextBox ID="RadioType_Columns" runat="server" Text="1" Width="40" />
<cc1:NumericUpDownExtender ID="NumericUpDownExtender1" runat="server" TargetControlID="RadioType_Columns" Minimum="1" Maximum="10" /></td></tr>
<tr><td>样式名：</td><td><asp:TextBox ID="RadioType_Class" runat="server" /></td></tr>
</tbody>
<tr><td></td><td><asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
<asp:Literal ID="LitMsg" runat="server" />
</form>
</body>
</html>
