<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetRestoreSql.aspx.cs" Inherits="admin_other_SetRestoreSql" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="RestoreSQLServer.aspx">备份文件列表</a> &gt;&gt; 还原数据库：<asp:Literal ID="Literal1" runat="server" />
<table>
<tr><td></td><td><asp:Button ID="Button4" runat="server" Text="还原到本站数据库" OnClick="Button4_Click" OnClientClick="return confirm('还原将覆盖本站数据库，确定吗？');" /></td></tr>
<tr><td>数据库服务器：</td><td><asp:TextBox ID="txtIp" runat="server" /></td></tr>
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserId" runat="server" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtPassword" runat="server" /></td></tr>
<tr><td>数据库名称：</td><td><asp:TextBox ID="txtDatabase" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="还原到上面的数据库" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
