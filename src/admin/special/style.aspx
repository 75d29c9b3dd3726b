<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="style.aspx.cs" Inherits="admin_special_style" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 专题样式
<table>
<tr><td>样式名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>分类</td><td><asp:DropDownList ID="StyleClass" runat="server" /></td></tr>
<tr><td>样式内容</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></td></tr>
</table>
<asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" />
</form>
</body>
</html>
