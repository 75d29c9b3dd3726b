<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="wordtohtml.aspx.cs" Inherits="editor_ckeditor_plugins_wordtohtml_dialogs_wordtohtml" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>Word转HTML</title>
</head>
<body>
<form id="form1" runat="server">
<div>把 Word 文档的内容粘贴到下面：</div>
<div id="wordContent" contenteditable="true" style="width:100%;height:300px;border:1px solid #ccc;overflow:auto"></div>
</form>
</body>
</html>
