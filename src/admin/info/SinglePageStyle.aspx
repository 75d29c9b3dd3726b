<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="SinglePageStyle.aspx.cs" Inherits="admin_info_singlepagestyle" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>单页样式</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="../style/StyleList.aspx">样式管理</a> &gt;&gt; 单页样式
<table>
<tr><td>样式名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>样式分类：</td><td><asp:DropDownList ID="StyleClass" runat="server"><asp:ListItem Value="0">不属于任何分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>样式代码：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />可用：{D_F_Title} {D_F_EnName} {D_F_FilePath} {D_F_FileName} {D_F_Image} {D_F_Description}</td></tr>
</table>
<asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" />
</form>
</body>
</html>
