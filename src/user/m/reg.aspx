<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="reg.aspx.cs" Inherits="user_m_reg" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<meta name="viewport" content="width=device-width, initial-scale=1" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<p>用户名 <asp:TextBox ID="txtUserName" runat="server" /></p>
<p>密码 <asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></p>
<p>确认密码 <asp:TextBox ID="txtPassWord2" runat="server" TextMode="Password" /></p>
<p>电子邮件 <asp:TextBox ID="txtEmail" runat="server" /></p>
<asp:Literal ID="LitExpand" runat="server" />
<p><asp:Button ID="Button1" runat="server" Text="注册" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
