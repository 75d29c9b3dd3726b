<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="addarticle.aspx.cs" Inherits="user_m_addarticle" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>栏目</td><td><asp:DropDownList ID="ObriLin_Class" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox ID="ObriLin_Title" runat="server" /></td></tr>
<tr><td>作者</td><td><asp:TextBox ID="ObriLin_Author" runat="server" /></td></tr>
<tr><td>来源</td><td><asp:TextBox ID="ObriLin_Source" runat="server" /></td></tr>
<tr><td>图片</td><td><input type="file" id="ObriLin_ImageText" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="ObriLin_Content" runat="server" TextMode="MultiLine" Rows="8" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="发布" OnClick="Button1_Click" />
</form>
</body>
</html>
