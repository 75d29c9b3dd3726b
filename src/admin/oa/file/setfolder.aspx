<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setfolder.aspx.cs" Inherits="D.UI.admin_oa_file_setfolder" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>文件夹名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>编号</td><td><asp:TextBox ID="txtNumber" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
