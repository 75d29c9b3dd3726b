<%@ Page ValidateRequest="false" Language="C#" AutoEventWireup="true" CodeBehind="setmorewhere.aspx.cs" Inherits="admin_model_setmorewhere" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 更多条件 <a href="morewherelist.aspx">返回列表</a>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>模型</td><td><asp:RadioButtonList ID="RadioModel" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RadioModel_SelectedIndexChanged"></asp:RadioButtonList></td></tr>
<tr><td>条件字段</td><td><asp:DataList ID="DataField" runat="server" RepeatDirection="Horizontal" RepeatColumns="8" OnItemDataBound="DataField_ItemDataBound"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" Text='<%# Eval("Alias") %>' /><asp:TextBox ID="txtFieldId" runat="server" Text='<%# Eval("FieldId") %>' style="display:none" /></ItemTemplate></asp:DataList><asp:TextBox ID="FieldString" runat="server" style="display:none" /></td></tr>
<tr><td>字段设置</td><td><table><asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate><tr><td><%# Eval("Alias") %><asp:TextBox ID="txtFieldId" runat="server" Text='<%# Eval("FieldId") %>' style="display:none" /><asp:TextBox ID="txtFieldData" runat="server" Text='<%# Eval("FieldData") %>' style="display:none" /><asp:TextBox ID="txtContent" runat="server" Text='<%# Eval("Content") %>' style="display:none" /></td>
<td><asp:RadioButtonList ID="RadioWhere" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">等于</asp:ListItem><asp:ListItem Value="2">范围</asp:ListItem><asp:ListItem Value="3">包含</asp:ListItem></asp:RadioButtonList></td>
<td>显示值 <asp:TextBox ID="txtShowValue" runat="server" /><asp:Literal ID="Literal1" runat="server" /></td><td>搜索值 <asp:TextBox ID="txtSearchValue" runat="server" /><asp:Literal ID="Literal2" runat="server" /></td></tr></ItemTemplate></asp:Repeater></table></td></tr>
<tr><td>“不限”文字</td><td><asp:TextBox ID="txtBuXian" runat="server" Text="不限" /></td></tr>
<tr><td>搜索页</td><td><asp:TextBox ID="txtSearchName" runat="server" /></td></tr>
<tr><td>默认代码</td><td><asp:TextBox ID="txtMoRenHtml" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
<tr><td>选中代码</td><td><asp:TextBox ID="txtXuanZhongHtml" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
<tr><td>URL 重写</td><td><asp:RadioButtonList ID="RadioURLRewriter" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<script type="text/javascript">function CheckField(box, id) { var s = ObriLin_$('FieldString'), ids = s.value ? s.value.split(',') : [], i = ids.indexOf(id); if (box.checked && i < 0) ids.push(id); if (!box.checked && i >= 0) ids.splice(i, 1); s.value = ids.join(','); }</script>
</form>
</body>
</html>
