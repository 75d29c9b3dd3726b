<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateColumn.aspx.cs" Inherits="admin_create_CreateColumn" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>生成</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 生成栏目页</div>
<table>
<tr><td>生成类型</td><td><asp:RadioButtonList ID="radCreateType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">PC端</asp:ListItem><asp:ListItem Value="1">手机端</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>模型</td><td><asp:RadioButtonList ID="RadInfoModel" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="RadInfoModel_SelectedIndexChanged" /></td></tr>
<tr><td>栏目</td><td id="tdFieldName" runat="server"><asp:RadioButtonList ID="ListFieldName" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="ListFieldName_SelectedIndexChanged" /></td></tr>
<tr><td></td><td><asp:CheckBoxList ID="ColumnList" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="生成选中的栏目" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="生成全部栏目" OnClick="Button2_Click" /></td></tr>
</table>
</form>
</body>
</html>
