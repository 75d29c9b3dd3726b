<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="admin_common_swfupload_default" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>批量上传图片</title>
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
<script type="text/javascript">
// 多文件上传：每个文件以 Filedata 发送到 upload.aspx（带上传目录、字段和管理员 Cookie），显示返回路径的缩略图
function UploadFiles() {
    var files = ObriLin_$('Filedata').files, i;
    for (i = 0; i < files.length; i++) {
        var data = new FormData(), xhr = new XMLHttpRequest();
        data.append('Filedata', files[i]);
        data.append('FilePicPath', ObriLin_$('FilePicPath').value);
        data.append('FieldId', '<%= FieldId %>');
        data.append('AdminCookies', '<%= Request.Cookies["ObriLinAdmin"] == null ? "" : Request.Cookies["ObriLinAdmin"].Value %>');
        xhr.onload = function () { if (this.status == 200) ObriLin_$('thumbnails').innerHTML += '<img src="Thumbnail.aspx?id=' + encodeURIComponent(this.responseText) + '" alt="" /> '; else alert(this.responseText); };
        xhr.open('POST', 'upload.aspx');
        xhr.send(data);
    }
}
</script>
</head>
<body>
<form id="form1" runat="server">
<input type="file" id="Filedata" multiple="multiple" accept="image/*" /> <input type="button" value="上传" onclick="UploadFiles()" />
上传目录|大小(KB) <asp:TextBox ID="FilePicPath" runat="server" Text="info|0" />
<div id="thumbnails"></div>
<asp:Button ID="btnSave" runat="server" Text="确定" OnClick="btnSave_Click" />
<script type="text/javascript">ObriLin_FilePicPath();</script>
</form>
</body>
</html>
