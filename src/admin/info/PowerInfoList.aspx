<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PowerInfoList.aspx.cs" Inherits="ObriLin.ADMIN.admin_info_PowerInfoList" %>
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
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RepPowerInfo</td><td><asp:Repeater ID="RepPowerInfo" runat="server" OnItemCommand="RepPowerInfo_ItemCommand"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
</table>
</form>
</body>
</html>
