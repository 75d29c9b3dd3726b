<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="info.aspx.cs" Inherits="admin_exam_info" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>系统：</td><td><asp:Literal ID="LitCnName" runat="server" />（<asp:Literal ID="LiteEnName" runat="server" />） <asp:Literal ID="LitVer" runat="server" /> <asp:Literal ID="LitNewVer" runat="server" /></td></tr>
<tr><td>会员总数：</td><td><asp:Literal ID="LitUserNum" runat="server" /> 人</td></tr>
<asp:Repeater ID="RepUser" runat="server"><ItemTemplate><tr><td><%# Eval("ModelName") %>：</td><td><%# GetUserNum(Eval("ModelId").ToString()) %> 人</td></tr></ItemTemplate></asp:Repeater>
<tr><td>试题数：</td><td><asp:Literal ID="LitShiTi" runat="server" /></td></tr>
<tr><td>试卷数：</td><td><asp:Literal ID="LitShiJuan" runat="server" /></td></tr>
<tr><td>网站：</td><td><asp:Literal ID="LitDomain" runat="server" /> <asp:Literal ID="LitWebSite" runat="server" /></td></tr>
<tr><td>联系：</td><td>QQ <asp:Literal ID="Litqq" runat="server" /> 咨询 <asp:Literal ID="LitZiXun" runat="server" /> QQ群 <asp:Literal ID="LitQQqun" runat="server" /> 电话 <asp:Literal ID="LitTel" runat="server" /> 邮件 <asp:Literal ID="Litemail" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
