<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TableInfoList.aspx.cs" Inherits="admin_common_TableInfoList" %>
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
<tr><td>RepInfoList</td><td><asp:Repeater ID="RepInfoList" runat="server" OnItemDataBound="RepInfoList_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
<tr><td>txtWord</td><td><asp:TextBox ID="txtWord" runat="server" /></td></tr>
<tr><td>Pager</td><td><asp:Wuqi.Webdiyer.AspNetPager ID="Pager" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
