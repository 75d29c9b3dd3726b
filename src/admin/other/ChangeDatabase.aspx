<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangeDatabase.aspx.cs" Inherits="admin_other_ChangeDatabase" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 更改数据库连接
<table>
<tr><td>数据库服务器：</td><td><asp:TextBox ID="txtServer" runat="server" /></td></tr>
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserId" runat="server" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtPassWord" runat="server" /></td></tr>
<tr><td>数据库名称：</td><td><asp:TextBox ID="txtDatabase" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
