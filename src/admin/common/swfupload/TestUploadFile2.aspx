<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TestUploadFile2.aspx.cs" Inherits="admin_common_swfupload_TestUploadFile2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>多文件上传测试</title></head>
<body>
<form id="form1" runat="server">
<select id="ListBox1" multiple="multiple" size="6"></select>
<iframe src="default.aspx?ControlId=ListBox1" width="100%" height="300" frameborder="0"></iframe>
</form>
</body>
</html>
