<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="settemplate.aspx.cs" Inherits="admin_userspace_settemplate" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 空间模板
<table>
<tr><td>模板名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>模板图片</td><td><asp:TextBox ID="txtImage" runat="server" /> <input type="button" value="上传图片" onclick="WinOpenLhgDialog('上传图片','../common/UpLoadPic.aspx?ControlId=txtImage&amp;FilePicPath=userspace',600,280,'admin')" /></td></tr>
<tr><td>模板文件夹</td><td><asp:TextBox ID="txtFolder" runat="server" /></td></tr>
<tr><td>可用会员组</td><td><asp:CheckBoxList ID="CheckUserGroup" runat="server" RepeatDirection="Horizontal" /></td></tr>
<tr><td>是否显示</td><td><asp:RadioButtonList ID="RadIsShow" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">显示</asp:ListItem><asp:ListItem Value="False">不显示</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
