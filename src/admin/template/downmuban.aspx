<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="downmuban.aspx.cs" Inherits="admin_template_downmuban" %>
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
<asp:Image ID="P_Go" runat="server" /> <a href="ProgramList.aspx">模板方案</a> &gt;&gt; 下载模板
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><td>网页地址：</td><td><asp:TextBox ID="txtURL" runat="server" Columns="60" /></td></tr>
<tr><td>保存为模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" /> 如 index.html，存入正在使用的模板方案</td></tr>
<tr><td>网页编码：</td><td><asp:RadioButtonList ID="RadCodeType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="utf-8" Selected="True">UTF-8</asp:ListItem><asp:ListItem Value="gb2312">GB2312</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>手机版网页：</td><td><asp:RadioButtonList ID="radismobile" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="下载" OnClick="Button1_Click" /></td></tr>
<tr><td>进度：</td><td><asp:TextBox ID="txtLoadInfo" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
</table>
<asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
