<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CopyField.aspx.cs" Inherits="admin_field_CopyField" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 复制字段
<table>
<tr><td>字段</td><td><asp:CheckBoxList ID="CheckField" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td></tr>
<tr><td>复制到模型</td><td><asp:CheckBoxList ID="CheckInfoModel" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="复制" OnClick="Button1_Click" />
</form>
</body>
</html>
