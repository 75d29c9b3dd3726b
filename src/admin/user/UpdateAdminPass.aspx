<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdateAdminPass.aspx.cs" Inherits="admin_user_UpdateAdminPass" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 修改密码
<table>
<tr><td>用户名：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
<tr><td>原始密码：</td><td><asp:TextBox ID="txtStartPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>新密码：</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认新密码：</td><td><asp:TextBox ID="txtPassWord2" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="修改密码" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
