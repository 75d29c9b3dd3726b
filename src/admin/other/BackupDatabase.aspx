<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BackupDatabase.aspx.cs" Inherits="admin_other_BackupDatabase" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 备份数据库（复制数据库文件）
<p><asp:Button ID="Button1" runat="server" Text="开始备份" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
