<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetInfoIpLimit.aspx.cs" Inherits="admin_other_SetInfoIpLimit" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="InfoIpLimitList.aspx">IP限制规则</a> &gt;&gt; 设置规则
<table>
<tr><td>分类：</td><td><asp:DropDownList ID="DropClassId" runat="server" /></td></tr>
<tr><td>IP：</td><td><asp:TextBox ID="txtIp" runat="server" TextMode="MultiLine" Rows="6" /> 每行一个，可用 * 通配，如 192.168.1.*</td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
