<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setface.aspx.cs" Inherits="user_m_setface" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
<tr><td>头像</td><td><asp:FileUpload ID="ObriLin_ImageText" runat="server" /></td></tr>
<tr><td></td><td><asp:Image ID="UserFace" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
