<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateIndex.aspx.cs" Inherits="admin_create_CreateIndex" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>生成</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 生成首页</div>
<table>
<tr><td>生成类型</td><td><asp:RadioButtonList ID="radCreateType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">PC端</asp:ListItem><asp:ListItem Value="1">手机端</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="生成首页" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
