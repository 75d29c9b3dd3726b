<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createluceneindex.aspx.cs" Inherits="admin_site_createluceneindex" %>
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
<asp:Image ID="P_Go" runat="server" /> 创建全文索引 <a href="sitelucene.aspx">全文检索设置</a>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>

<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="创建索引" OnClick="Button1_Click" /></td></tr>
<tr><td>进度：</td><td><asp:Panel ID="panelBarSide" runat="server" Width="600px"><asp:Panel ID="panelProgress" runat="server" Width="0px" Height="12px" BackColor="#4a90d9" /></asp:Panel></td></tr>
<tr><td></td><td><asp:TextBox ID="txtLoadInfo" runat="server" TextMode="MultiLine" Rows="12" Columns="80" /></td></tr>
</table>
<asp:Timer ID="Timer1" runat="server" Interval="1000" Enabled="false" OnTick="Timer1_Tick" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
