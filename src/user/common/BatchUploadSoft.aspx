<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BatchUploadSoft.aspx.cs" Inherits="user_common_BatchUploadSoft" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>上传文件</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
<tr><td>文件</td><td><input type="file" id="File1" runat="server" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>上传目录|大小(KB)</td><td><asp:TextBox ID="FilePicPath" runat="server" Text="info|0" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /></td></tr>
</table>
<script type="text/javascript">ObriLin_FilePicPath();</script>
</form>
</body>
</html>
