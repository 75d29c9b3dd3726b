<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setconfig.aspx.cs" Inherits="admin_sms_1xinxicn_setconfig" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 一信通短信接口设置
<table>
<tr><td>帐号：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtPassWord" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
