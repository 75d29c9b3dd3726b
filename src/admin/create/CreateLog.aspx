<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateLog.aspx.cs" Inherits="admin_create_CreateLog" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>生成</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 生成日志</div>
<table>
<tr><td><asp:TextBox ID="txtCreateLog" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /></td></tr>
<tr><td><asp:Button ID="ObriLin_Submit" runat="server" Text="清空日志" OnClick="ObriLin_Submit_Click" /></td></tr>
</table>
</form>
</body>
</html>
