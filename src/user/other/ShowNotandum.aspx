<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowNotandum.aspx.cs" Inherits="user_other_ShowNotandum" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>备忘录</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 备忘录：<a href="NotandumList.aspx">备忘列表</a> <a href="NotandumMaturity.aspx">到期提醒</a> <a href="SetNotandum.aspx">添加备忘</a> » 查看备忘
<h3><asp:Literal ID="LitTitle" runat="server" /></h3>
<div>日期：<asp:Literal ID="LitDate" runat="server" /> 添加时间：<asp:Literal ID="LitAddTime" runat="server" /></div>
<div><asp:Literal ID="LitContent" runat="server" /></div>
</form>
</body>
</html>
