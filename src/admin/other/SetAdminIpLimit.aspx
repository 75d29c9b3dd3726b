<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetAdminIpLimit.aspx.cs" Inherits="admin_other_SetAdminIpLimit" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="AdminIpLimitList.aspx">后台IP限制</a> &gt;&gt; 设置规则
<table>
<tr><td>类型：</td><td><asp:DropDownList ID="DropClassId" runat="server"><asp:ListItem Value="1">黑名单</asp:ListItem><asp:ListItem Value="2">白名单</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>IP：</td><td><asp:TextBox ID="txtIp" runat="server" /> 可用 * 通配，如 192.168.1.*；多个用逗号分开</td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
