<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setmail.aspx.cs" Inherits="admin_oa_email_setmail" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
<script type="text/javascript">
// 上传对话框把附件路径（上传目录 oa 下）写入 txtFile：加入附件列表，ListFile_Text 为“文件名|路径,”
function AddMailFile() {
    var f = ObriLin_$('txtFile');
    if (!f || !f.value) return;
    var o = document.createElement('option');
    o.text = f.value.substring(f.value.lastIndexOf('/') + 1);
    o.value = o.text + '|' + f.value;
    ObriLin_$('ListFile').add(o);
    f.value = '';
    SetMailFile();
}
function DelMailFile() {
    var l = ObriLin_$('ListFile');
    if (l.selectedIndex >= 0) l.remove(l.selectedIndex);
    SetMailFile();
}
function SetMailFile() {
    var l = ObriLin_$('ListFile'), s = '', i;
    for (i = 0; i < l.options.length; i++) s += l.options[i].value + ',';
    ObriLin_$('ListFile_Text').value = s;
}
setInterval(AddMailFile, 500);
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="receive.aspx">内部邮件</a> &gt;&gt; <asp:Literal ID="LitTitle" runat="server" />
<table>
<tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" Columns="60" /></td></tr>
<tr><td>收件部门：</td><td><asp:TextBox ID="txtDepartment" runat="server" /> <asp:TextBox ID="txtDepartment_Id" runat="server" style="display:none" /> <a href="#" onclick="return WinOpenLhgDialog('选择部门','../common/SelectDepartment.aspx?ControlId=txtDepartment',400,500)">选择部门</a></td></tr>
<tr><td>收件人：</td><td><asp:TextBox ID="txtUser" runat="server" /> <asp:TextBox ID="txtUser_Id" runat="server" style="display:none" /> <a href="#" onclick="return WinOpenLhgDialog('选择收件人','../common/SelectWorkUser.aspx?ControlId=txtUser',400,500)">选择收件人</a></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
<tr><td>附件：</td><td><asp:ListBox ID="ListFile" runat="server" Rows="4" Width="300" /> <a href="#" onclick="return WinOpenLhgDialog('上传附件','../../common/UploadFile.aspx?ControlId=txtFile',400,200)">上传附件</a> <a href="#" onclick="DelMailFile();return false;">删除附件</a>
<input type="hidden" id="txtFile" /><input type="hidden" id="FilePicPath" value="oa|0" /><asp:TextBox ID="ListFile_Text" runat="server" style="display:none" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" /> <asp:Button ID="Butdraft" runat="server" Text="保存到草稿箱" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
