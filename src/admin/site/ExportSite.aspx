<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportSite.aspx.cs" Inherits="admin_site_ExportSite" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> 导出站点
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><td>导出目录：</td><td><asp:TextBox ID="txtFolder" runat="server" /> 网站根目录下的目录，如 template/default</td></tr>
<tr><td>导出文件：</td><td><asp:TextBox ID="txtFile" runat="server" TextMode="MultiLine" Rows="4" /> 一行一个，网站根目录下的文件</td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="导出站点" OnClick="Button1_Click" /></td></tr>
<tr><td>进度：</td><td><asp:Panel ID="panelBarSide" runat="server" Width="600px"><asp:Panel ID="panelProgress" runat="server" Width="0px" Height="12px" BackColor="#4a90d9" /></asp:Panel></td></tr>
<tr><td></td><td><asp:TextBox ID="txtLoadInfo" runat="server" TextMode="MultiLine" Rows="12" Columns="80" /></td></tr>
</table>
<asp:Timer ID="Timer1" runat="server" Interval="1000" Enabled="false" OnTick="Timer1_Tick" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
