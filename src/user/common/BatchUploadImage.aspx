<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="BatchUploadImage.aspx.cs" Inherits="user_common_BatchUploadImage" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>批量上传图片</title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
<tr><td>图片1</td><td><input type="file" id="File1" runat="server" /> 名称 <asp:TextBox ID="txtName1" runat="server" /> 说明 <asp:TextBox ID="txtContent1" runat="server" /></td></tr>
<tr><td>图片2</td><td><input type="file" id="File2" runat="server" /> 名称 <asp:TextBox ID="txtName2" runat="server" /> 说明 <asp:TextBox ID="txtContent2" runat="server" /></td></tr>
<tr><td>图片3</td><td><input type="file" id="File3" runat="server" /> 名称 <asp:TextBox ID="txtName3" runat="server" /> 说明 <asp:TextBox ID="txtContent3" runat="server" /></td></tr>
<tr><td>图片4</td><td><input type="file" id="File4" runat="server" /> 名称 <asp:TextBox ID="txtName4" runat="server" /> 说明 <asp:TextBox ID="txtContent4" runat="server" /></td></tr>
<tr><td>水印与尺寸</td><td><asp:CheckBox ID="WaterMark" runat="server" Text="加水印" /> <asp:CheckBox ID="NewSize" runat="server" Text="缩小" /> <asp:CheckBox ID="Fastness" runat="server" Text="固定尺寸" /></td></tr>
<tr><td><asp:RadioButton ID="newsize1" runat="server" GroupName="newsize" Text="按比例" /></td><td><asp:TextBox ID="txtBiLi" runat="server" Text="100" />%</td></tr>
<tr><td><asp:RadioButton ID="newsize2" runat="server" GroupName="newsize" Text="按宽高" /></td><td>宽 <asp:TextBox ID="txtWidth" runat="server" Text="400" /> 高 <asp:TextBox ID="txtHeight" runat="server" Text="300" /></td></tr>
<tr><td>上传目录|大小(KB)</td><td><asp:TextBox ID="FilePicPath" runat="server" Text="user|0" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /></td></tr>
</table>
<script type="text/javascript">ObriLin_FilePicPath();</script>
</form>
</body>
</html>
