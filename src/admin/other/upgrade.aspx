<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="upgrade.aspx.cs" Inherits="admin_other_upgrade" %>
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
<asp:Image ID="P_Go" runat="server" /> 在线升级
<table>
<tr><td>当前版本：</td><td><asp:Literal ID="LitNowVer" runat="server" /></td></tr>
<tr><td>最新版本：</td><td><asp:Literal ID="LitNewVer" runat="server" /></td></tr>
</table>
<table id="Table2" runat="server"><tr><td>已是最新版本，不需要升级</td></tr></table>
<table id="Table1" runat="server">
<tr><td><asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" />
<asp:Button ID="Button1" runat="server" Text="一键升级" OnClick="Button1_Click" />
<asp:Panel ID="panelBarSide" runat="server" Width="600"><asp:Panel ID="panelProgress" runat="server" Width="0" Height="12" /></asp:Panel>
<asp:Label ID="lblPercent" runat="server" /><br />
<asp:TextBox ID="txtLoadInfo" runat="server" TextMode="MultiLine" Rows="10" Columns="80" />
</ContentTemplate></asp:UpdatePanel></td></tr>
</table>
</form>
</body>
</html>
