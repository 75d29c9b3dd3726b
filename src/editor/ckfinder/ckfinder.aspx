<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ckfinder.aspx.cs" Inherits="editor_ckfinder_ckfinder" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>CKFinder</title>
<script type="text/javascript" src="ckfinder.js"></script>
</head>
<body>
<form id="form1" runat="server">
<script type="text/javascript">
// CKFinder（商业的文件浏览器，不随本站提供，见 README）装到本目录后在此打开
if (window.CKFinder) { var finder = new CKFinder(); finder.basePath = './'; finder.create(); }
else document.write('CKFinder 未安装');
</script>
</form>
</body>
</html>
