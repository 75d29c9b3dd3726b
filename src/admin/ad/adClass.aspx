<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="adClass.aspx.cs" Inherits="admin_ad_adclass" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="adzonelist.aspx">广告位管理</a> &gt;&gt; 广告类别
<table>
<tr><td>类别名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>上级类别：</td><td><asp:DropDownList ID="ParentId" runat="server"><asp:ListItem Value="0">顶级类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
