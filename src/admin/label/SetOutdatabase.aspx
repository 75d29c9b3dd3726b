<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetOutdatabase.aspx.cs" Inherits="admin_label_SetOutdatabase" %>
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
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>数据库类型：</td><td><asp:RadioButtonList ID="radType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="sqlserver" Selected="True">SQL Server</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>服务器：</td><td><asp:TextBox ID="txtServer" runat="server" /></td></tr>
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserId" runat="server" /></td></tr>
<tr><td>Literal1</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>Literal2</td><td><asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>端口：</td><td><asp:TextBox ID="txtPort" runat="server" /></td></tr>
<tr><td>数据库：</td><td><asp:TextBox ID="txtDatabase" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
