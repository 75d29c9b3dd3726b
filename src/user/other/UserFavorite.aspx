<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserFavorite.aspx.cs" Inherits="user_other_UserFavorite" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>收藏</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 收藏信息
<table id="Tab1" runat="server">
<tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="txtUrl" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="收藏" OnClick="Button1_Click" /></td></tr>
</table>
<table id="Tab2" runat="server"><tr><td><asp:Literal ID="LitMsg" runat="server" /></td></tr></table>
</form>
</body>
</html>
