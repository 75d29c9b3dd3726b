<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetInfoIpClass.aspx.cs" Inherits="admin_other_SetInfoIpClass" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="InfoIpClassList.aspx">IP限制分类</a> &gt;&gt; 设置分类
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>类型：</td><td><asp:DropDownList ID="DropClassId" runat="server"><asp:ListItem Value="1">黑名单</asp:ListItem><asp:ListItem Value="2">白名单</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
