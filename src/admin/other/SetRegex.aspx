<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetRegex.aspx.cs" Inherits="admin_other_SetRegex" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="RegexList.aspx">正则表达式</a> &gt;&gt; 设置正则表达式
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>正则表达式：</td><td><asp:TextBox ID="txtValue" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
