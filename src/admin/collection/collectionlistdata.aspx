<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="collectionlistdata.aspx.cs" Inherits="admin_collection_collectionlistdata" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>采集进度</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div><asp:Image ID="P_Go" runat="server" /> 采集管理 &gt;&gt; 采集进度</div>
<div><asp:Literal ID="LitItem" runat="server" /></div>
<table id="Table2" runat="server" style="margin-top: 40px;display:none"><tr><td><asp:Literal ID="LitMsg" runat="server" /></td></tr></table>
<table id="Table3" runat="server" style="margin-top: 40px;display:">
<tr><td>采集总数：<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate><asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" /><asp:Literal ID="LitCount" runat="server" Visible="false" /><asp:Image ID="ImgCount" runat="server" ImageUrl="../images/loading.gif" AlternateText="统计中" /></ContentTemplate></asp:UpdatePanel></td></tr>
<tr><td><asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate><asp:Timer ID="Timer2" runat="server" Interval="1000" OnTick="Timer2_Tick" />
已采集：<asp:Literal ID="LitProgValue" runat="server" /> 进度：<asp:Label ID="lblPercent" runat="server" /> 用时：<asp:Label ID="LabTime" runat="server" />
<asp:Panel ID="panelBarSide" runat="server" Width="600"><asp:Panel ID="panelProgress" runat="server" Width="0" Height="12" /></asp:Panel>
正在采集：<asp:TextBox ID="txtUrl" runat="server" Width="500" /></ContentTemplate></asp:UpdatePanel></td></tr>
</table>
</form>
</body>
</html>
