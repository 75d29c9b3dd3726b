<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="dictionarystyle.aspx.cs" Inherits="admin_style_dictionarystyle" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>内容：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>所属分类：</td><td><asp:DropDownList ID="StyleClass" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td></td><td><asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" /></td></tr>
</table>
</form>
</body>
</html>
