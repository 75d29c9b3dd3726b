<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Generalize.aspx.cs" Inherits="user_other_Generalize" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 推广链接
<table>
<tr><td>我的推广链接</td><td><asp:TextBox ID="txtGener" runat="server" Width="500" /></td></tr>
<tr><td>每推荐一人注册奖励</td><td>积分：<asp:Literal ID="LitInter" runat="server" /> <asp:Literal ID="LitPoint" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
