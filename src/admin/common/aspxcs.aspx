<%@ Page ValidateRequest="false" Language="C#" AutoEventWireup="true" CodeBehind="aspxcs.aspx.cs" Inherits="admin_common_aspxcs" %>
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
<tr><td>自定义代码</td><td><asp:TextBox ID="txtCode" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
