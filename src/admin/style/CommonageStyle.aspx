<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="CommonageStyle.aspx.cs" Inherits="admin_style_CommonageStyle" %>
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
<tr><td>LitTableJs</td><td><asp:Literal ID="LitTableJs" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>所属分类：</td><td><asp:DropDownList ID="StyleClass" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /></td></tr>
<tr><td>ObriLin_Submit</td><td><asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="Button5_Click" /></td></tr>
</table>
</form>
</body>
</html>
