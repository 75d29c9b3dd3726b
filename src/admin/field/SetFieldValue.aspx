<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetFieldValue.aspx.cs" Inherits="admin_field_SetFieldValue" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 设置字段值
<table>
<tr><td>更新语句</td><td><asp:TextBox ID="txtSql" runat="server" TextMode="MultiLine" Rows="4" Columns="80" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="执行" OnClick="Button1_Click" />
</form>
</body>
</html>
