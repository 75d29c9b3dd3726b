<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sendjsontoserver.aspx.cs" Inherits="admin_info_sendjsontoserver" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>推送到其他站点</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; 推送到其他站点
<table>
<tr><td>信息编号：</td><td><asp:TextBox ID="txtInfoId" runat="server" Columns="60" /></td></tr>
<tr><td>站点地址（每行一个，如 http://www.example.com）：</td><td><asp:TextBox ID="txturl" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="推送" OnClick="Button1_Click" />
</form>
</body>
</html>
