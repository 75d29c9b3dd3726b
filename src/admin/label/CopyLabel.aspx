<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CopyLabel.aspx.cs" Inherits="admin_label_CopyLabel" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>Literal1</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>标签名称：</td><td><asp:TextBox ID="txtLabelName" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="复制" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
