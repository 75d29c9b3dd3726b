<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setmibao.aspx.cs" Inherits="user_m_setmibao" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>用户名</td><td><asp:Literal ID="LitUserName" runat="server" /></td></tr>
<tr><td>提示答案</td><td><asp:TextBox ID="txtAnswer" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>提示问题</td><td><asp:TextBox ID="txtQuestion" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
