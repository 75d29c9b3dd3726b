<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Setweather.aspx.cs" Inherits="admin_other_Setweather" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="weatherlist.aspx">天气</a> &gt;&gt; 设置天气
<table>
<tr><td>城市：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>天气HTML：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
