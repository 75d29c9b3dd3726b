<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateRule.aspx.cs" Inherits="admin_create_createrule" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>一键生成</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div><asp:Image ID="P_Go" runat="server" /> 生成状态</div>
<table id="Table2" runat="server" style="margin-top: 40px"><tr><td><asp:Literal ID="LitMsg" runat="server" /></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Timer ID="Timer2" runat="server" Interval="1000" OnTick="Timer2_Tick" />
<table id="Table3" runat="server" style="margin-top: 40px">
<tr><td>正在生成：<asp:TextBox ID="txtUrl" runat="server" ReadOnly="true" /> 用时 <asp:Label ID="LabTime" runat="server" /></td></tr>
<tr><td><asp:Panel ID="panelBarSide" runat="server" Width="600"><asp:Panel ID="panelProgress" runat="server" Width="0" BackColor="#3c8dbc">&nbsp;</asp:Panel></asp:Panel> <asp:Label ID="lblPercent" runat="server" Text="0%" /></td></tr>
</table>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
