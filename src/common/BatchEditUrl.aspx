<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BatchEditUrl.aspx.cs" Inherits="common_BatchEditUrl" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>图片地址</title>
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="txtUrl" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
