<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CopyForm.aspx.cs" Inherits="admin_form_CopyForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>复制表单</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 复制表单
<table>
<tr><td>表单名称：</td><td><asp:TextBox ID="txtModelName" runat="server" /></td></tr>
<tr><td>表名：</td><td><asp:TextBox ID="txtTableName" runat="server" Columns="5" /><asp:TextBox ID="txtTableName2" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="复制" OnClick="Button1_Click" />
</form>
</body>
</html>
