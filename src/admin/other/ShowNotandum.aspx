<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowNotandum.aspx.cs" Inherits="admin_other_ShowNotandum" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="NotandumList.aspx">备忘录</a> &gt;&gt; 查看备忘录
<table>
<tr><td>主题：</td><td><asp:Literal ID="LitTitle" runat="server" /></td></tr>
<tr><td>日期：</td><td><asp:Literal ID="LitDate" runat="server" /></td></tr>
<tr><td>内容：</td><td><asp:Literal ID="LitContent" runat="server" /></td></tr>
<tr><td>添加时间：</td><td><asp:Literal ID="LitAddTime" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
