<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userloginweb.aspx.cs" Inherits="admin_user_userloginweb" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 生成用户登录界面
<table>
<tr><td>登录模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" Columns="50" /> <input type="button" value="选择" onclick="WinOpenLhgDialog('选择模板','../template/SelectTemplate.aspx?ControlId=txtTemplate',600,500)" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="生成" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
