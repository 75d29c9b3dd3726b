<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setuser.aspx.cs" Inherits="admin_kf_setuser" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 客服人员
<table>
<tr><td>登录名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /> <asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>显示名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>工号</td><td><asp:TextBox ID="txtNumber" runat="server" /></td></tr>
<tr><td>真实姓名</td><td><asp:TextBox ID="txtTrueName" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
<tr><td>邮箱</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
<tr><td>欢迎语</td><td><asp:TextBox ID="txtWelcome" runat="server" Width="400" /></td></tr>
<tr><td>简介</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
