<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="SetProgram.aspx.cs" Inherits="admin_template_SetProgram" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="ProgramList.aspx">模板方案</a> &gt;&gt; 设置方案
<table>
<tr><td>方案名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>文件夹名称：</td><td><asp:TextBox ID="txtFolderName" runat="server" /> 模板目录下的文件夹</td></tr>
<tr><td>预览图：</td><td><asp:TextBox ID="txtImage" runat="server" /> <asp:TextBox ID="FilePicPath" runat="server" Visible="false" /></td></tr>
<tr><td>使用：</td><td><asp:RadioButtonList ID="IsUse" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
