<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setfile.aspx.cs" Inherits="D.UI.admin_oa_file_setfile" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:Image ID="P_Go" runat="server" /> 办公文件 <a href="personal.aspx">个人文件列表</a> <a href="department.aspx">部门文件列表</a>
<table>
<tr><td>上传文件</td><td><input type="file" id="File1" runat="server" /> <asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr id="oldFile" runat="server"><td>原文件</td><td><asp:Literal ID="LitoldFile" runat="server" /><asp:TextBox ID="txtoldFile" runat="server" style="display:none" /></td></tr>
<tr><td>文件编号</td><td><asp:TextBox ID="txtfileNumber" runat="server" /></td></tr>
<tr><td>文件类型</td><td><asp:CheckBox ID="IsPersonal" runat="server" Text="个人文件" />
<div id="DivPersonal" runat="server">个人文件夹 <asp:DropDownList ID="DropPersonal" runat="server"><asp:ListItem Value="0">根目录</asp:ListItem></asp:DropDownList></div>
<asp:CheckBox ID="IsDepartment" runat="server" Text="部门文件" />
<div id="DivDepartment" runat="server">部门文件夹 <asp:DropDownList ID="DropDepartment" runat="server"><asp:ListItem Value="0">根目录</asp:ListItem></asp:DropDownList></div></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
