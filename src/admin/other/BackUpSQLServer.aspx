<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BackUpSQLServer.aspx.cs" Inherits="admin_other_BackUpSQLServer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 备份数据库 &gt;&gt; <a href="RestoreSQLServer.aspx">备份文件列表</a>
<table>
<tr><td>上次备份时间：</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="开始备份" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
