<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="upload.aspx.cs" Inherits="admin_template_upload" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
上传到：<asp:TextBox ID="TextBox1" runat="server" /> <asp:FileUpload ID="fileupload" runat="server" />
<asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" OnClientClick="if (window.parent != window &amp;&amp; window.parent.ObriLin_$('LitPath')) ObriLin_$('TextBox1').value = window.parent.ObriLin_$('LitPath').innerHTML;" />
</form>
</body>
</html>
