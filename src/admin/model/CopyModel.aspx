<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CopyModel.aspx.cs" Inherits="admin_model_CopyModel" %>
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
<tr><td>复制模型</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>模型英文名称</td><td><asp:TextBox ID="txtModelEnName" runat="server" /></td></tr>
<tr><td>模型名称</td><td><asp:TextBox ID="txtModelName" runat="server" /></td></tr>
<tr><td>表名前缀</td><td><asp:TextBox ID="txtTableName" runat="server" /></td></tr>
<tr><td>表名</td><td><asp:TextBox ID="txtTableName2" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="复制" OnClick="Button1_Click" />
</form>
</body>
</html>
