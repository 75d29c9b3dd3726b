<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompressDatabase.aspx.cs" Inherits="admin_other_CompressDatabase" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 压缩数据库
<p><asp:Button ID="Button1" runat="server" Text="开始压缩" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
