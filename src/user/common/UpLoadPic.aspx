<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="UpLoadPic.aspx.cs" Inherits="user_common_UpLoadPic" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>上传图片</title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
<tr><td><asp:RadioButton ID="upload1" runat="server" GroupName="upload" Checked="true" Text="本地上传" /></td><td><input type="file" id="File1" runat="server" /></td></tr>
<tr><td><asp:RadioButton ID="upload2" runat="server" GroupName="upload" Text="网络地址" Visible="false" /></td><td></td></tr>
<tr><td><asp:RadioButton ID="upload3" runat="server" GroupName="upload" Text="远程图片" /></td><td><asp:TextBox ID="txtWebUrl" runat="server" Text="http://" /> <asp:CheckBox ID="DownLoadPic" runat="server" Text="下载到本地" /></td></tr>
<tr><td>水印与尺寸</td><td><asp:CheckBox ID="WaterMark" runat="server" Text="加水印" /> <asp:CheckBox ID="NewSize" runat="server" Text="缩小" /> <asp:CheckBox ID="Fastness" runat="server" Text="固定尺寸" /></td></tr>
<tr><td><asp:RadioButton ID="newsize1" runat="server" GroupName="newsize" Text="按比例" /></td><td><asp:TextBox ID="txtBiLi" runat="server" Text="100" />%</td></tr>
<tr><td><asp:RadioButton ID="newsize2" runat="server" GroupName="newsize" Text="按宽高" /></td><td>宽 <asp:TextBox ID="txtWidth" runat="server" Text="400" /> 高 <asp:TextBox ID="txtHeight" runat="server" Text="300" /></td></tr>
<tr><td>上传目录|大小(KB)</td><td><asp:TextBox ID="FilePicPath" runat="server" Text="user|0" /><asp:TextBox ID="txtAutoSmall" runat="server" style="display:none" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" /></td></tr>
</table>
<script type="text/javascript">ObriLin_FilePicPath();</script>
</form>
</body>
</html>
