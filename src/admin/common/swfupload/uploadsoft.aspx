<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="uploadsoft.aspx.cs" Inherits="admin_common_swfupload_uploadsoft" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>批量上传文件</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
<script type="text/javascript">
// 多文件上传：每个文件发送到 uploadFile.aspx（带管理员 Cookie）
function UploadFiles() {
    var files = ObriLin_$('Filedata').files, i;
    for (i = 0; i < files.length; i++) {
        var data = new FormData(), xhr = new XMLHttpRequest();
        data.append('Filedata', files[i]);
        data.append('AdminCookies', '<%= Request.Cookies["ObriLinAdmin"] == null ? "" : Request.Cookies["ObriLinAdmin"].Value %>');
        xhr.onload = function () { ObriLin_$('files').innerHTML += this.status == 200 ? '√ ' : '× '; };
        xhr.open('POST', 'uploadFile.aspx');
        xhr.send(data);
    }
}
</script>
</head>
<body>
<form id="form1" runat="server">
<input type="file" id="Filedata" multiple="multiple" /> <input type="button" value="上传" onclick="UploadFiles()" /> <span id="files"></span>
<asp:TextBox ID="FilePicPath" runat="server" Text="info|0" style="display:none" />
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
