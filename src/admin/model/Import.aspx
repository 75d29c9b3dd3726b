<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Import.aspx.cs" Inherits="admin_model_Import" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 导入内容模型
<table>
<tr><td>模型文件（当前模板目录中）</td><td><asp:TextBox ID="txtTemplate" runat="server" /> <input type="button" value="选择" onclick="WinOpenLhgDialog('选择模板','../template/SelectTemplate.aspx?ControlId=txtTemplate',600,500)" /></td></tr>
<tr><td>导入方式</td><td><asp:RadioButtonList ID="Type" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">按文件中的名称</asp:ListItem><asp:ListItem Value="1">另取名称</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>模型名称</td><td><asp:TextBox ID="txtModelName" runat="server" /> <input type="button" id="btnPinYin" runat="server" value="取拼音" onclick="ObriLin_$('txtModelEnName').value=D.BLL.B_CHS2PinYin.GetPinYin(ObriLin_$('txtModelName').value).value" /></td></tr>
<tr><td>模型英文名称</td><td><asp:TextBox ID="txtModelEnName" runat="server" /></td></tr>
<tr><td>表名</td><td><asp:TextBox ID="txtTabelName_1" runat="server" Text="D_U_" ReadOnly="true" /><asp:TextBox ID="txtTableName" runat="server" /></td></tr>
<tr><td>关联</td><td><asp:CheckBoxList ID="CheckClass" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">栏目关联</asp:ListItem><asp:ListItem Value="2">字典关联</asp:ListItem></asp:CheckBoxList></td></tr>
</table>
<asp:Button ID="Button2" runat="server" Text="导入" OnClick="Button2_Click" />
</form>
</body>
</html>
