<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExecuteSql.aspx.cs" Inherits="admin_other_ExecuteSql" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 执行SQL语句
<table>
<tr><td>SQL语句：</td><td><asp:TextBox ID="txtSql" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /><br />多条语句之间用单独一行的 GO 分开</td></tr>
<tr><td></td><td><asp:Button ID="ObriLin_Submit" runat="server" Text="执行" OnClick="ObriLin_Submit_Click" /></td></tr>
</table>
</form>
</body>
</html>
