<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="info.aspx.cs" Inherits="admin_info" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>后台首页</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="LitUserInfo" runat="server" /></p>
<table>
<tr><td>系统版本：</td><td><asp:Literal ID="LitVer" runat="server" /> <asp:Literal ID="LitNewVer" runat="server" /></td></tr>
<tr><td>产品名称：</td><td><asp:Literal ID="LiteEnName" runat="server" /> <asp:Literal ID="LitCnName" runat="server" /></td></tr>
<tr><td>官方网站：</td><td><asp:Literal ID="LitDomain" runat="server" /></td></tr>
<tr><td>内容模型：</td><td><asp:Literal ID="LitModelNum" runat="server" /> 个</td></tr>
<tr><td>表单：</td><td><asp:Literal ID="LitForm" runat="server" /> 个</td></tr>
<tr><td>标签：</td><td><asp:Literal ID="LitLabel" runat="server" /> 个</td></tr>
<tr><td>样式：</td><td><asp:Literal ID="LitStyle" runat="server" /> 个</td></tr>
<tr><td>会员：</td><td><asp:Literal ID="LitUserNum" runat="server" /></td></tr>
<asp:Repeater ID="RepUser" runat="server"><ItemTemplate><tr><td><%# Eval("ModelName") %>：</td><td><%# GetUserNum(Eval("ModelId").ToString()) %> 人</td></tr></ItemTemplate></asp:Repeater>
</table>
<asp:Calendar ID="Calendar1" runat="server" OnDayRender="Calendar1_DayRender" />
<table>
<tr><td>QQ：</td><td><asp:Literal ID="Litqq" runat="server" /></td></tr>
<tr><td>咨询：</td><td><asp:Literal ID="LitZiXun" runat="server" /></td></tr>
<tr><td>QQ群：</td><td><asp:Literal ID="LitQQqun" runat="server" /></td></tr>
<tr><td>电话：</td><td><asp:Literal ID="LitTel" runat="server" /></td></tr>
<tr><td>微信：</td><td><asp:Literal ID="Litweixin" runat="server" /></td></tr>
<tr><td>邮箱：</td><td><asp:Literal ID="Litemail" runat="server" /></td></tr>
<tr><td>著作权：</td><td><asp:Literal ID="LitCopyright" runat="server" /></td></tr>
</table>
<div><asp:Literal ID="LitHelp" runat="server" /></div>
<div><asp:Literal ID="LitMarquee" runat="server" /></div>
</form>
</body>
</html>
