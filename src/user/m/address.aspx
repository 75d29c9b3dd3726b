<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="address.aspx.cs" Inherits="user_m_address" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>RepAddress</td><td><asp:Repeater ID="RepAddress" runat="server" OnItemCommand="RepAddress_ItemCommand" OnItemDataBound="RepAddress_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
</table>
</form>
</body>
</html>
