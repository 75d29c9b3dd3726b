<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserFace.aspx.cs" Inherits="user_other_UserFace" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 我的头像
<table>
<tr><td>当前头像</td><td><asp:Image ID="UserFace" runat="server" /></td></tr>
<tr><td>新头像</td><td><asp:TextBox ID="txtUserFace" runat="server" /> <input type="button" value="选择头像" onclick="WinOpenLhgDialog('选择头像','SelectUserFace.aspx?ControlId=txtUserFace',600,450,'user')" /> <input id="UploadUserFace" runat="server" type="button" value="上传头像" /></td></tr>
</table>
<asp:Button ID="Button2" runat="server" Text="修改头像" OnClick="Button2_Click" />
</form>
</body>
</html>
