<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setmail.aspx.cs" Inherits="admin_other_setmail" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="emaillist.aspx">发信邮箱</a> &gt;&gt; 设置发信邮箱
<table>
<tr><td>SMTP服务器：</td><td><asp:TextBox ID="txtsmtp" runat="server" /> 如 smtp.163.com，端口不是 25 时写作 主机:端口</td></tr>
<tr><td>邮箱：</td><td><asp:TextBox ID="txtemail" runat="server" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtpassword" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
