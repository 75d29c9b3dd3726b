<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetUser.aspx.cs" Inherits="admin_exam_SetUser" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>修改会员资料</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="UserList.aspx?ModelId=<%= Request.QueryString["ModelId"] %>">会员管理</a> &gt; 修改会员资料
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /> 不修改请留空</td></tr>
<tr><td>密码问题</td><td><asp:TextBox ID="txtQuestion" runat="server" /></td></tr>
<tr><td>问题答案</td><td><asp:TextBox ID="txtAnswer" runat="server" /> 不修改请留空</td></tr>
<tr><td>昵称</td><td><asp:TextBox ID="txtNickName" runat="server" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="txtMobile" runat="server" /></td></tr>
<tr><td>会员组</td><td><asp:DropDownList ID="DropUserGroup" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
