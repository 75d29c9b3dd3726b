<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InSite.aspx.cs" Inherits="admin_site_InSite" %>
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
<asp:Image ID="P_Go" runat="server" /> 导入站点 <a href="../template/onlinemuban.aspx">在线模板</a>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><td>站点包：</td><td><asp:TextBox ID="txtZipPath" runat="server" /> <asp:Button ID="Button2" runat="server" Text="选择" OnClientClick="var p=prompt('网站根目录下的站点包（zip），如 /default.zip', ObriLin_$('txtZipPath').value); if (p) ObriLin_$('txtZipPath').value = p; return false;" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="CheckBox1" runat="server" Text="覆盖已有文件" Checked="true" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="导入站点" OnClick="Button1_Click" /></td></tr>
<tr><td>进度：</td><td><asp:Panel ID="panelBarSide" runat="server" Width="600px"><asp:Panel ID="panelProgress" runat="server" Width="0px" Height="12px" BackColor="#4a90d9" /></asp:Panel></td></tr>
<tr><td></td><td><asp:TextBox ID="txtLoadInfo" runat="server" TextMode="MultiLine" Rows="12" Columns="80" /></td></tr>
</table>
<asp:Timer ID="Timer1" runat="server" Interval="1000" Enabled="false" OnTick="Timer1_Tick" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
