<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Comment.aspx.cs" Inherits="admin_common_Comment" %>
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
<tr><td>RadData</td><td><asp:RadioButtonList ID="RadData" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>RadiShowType</td><td><asp:RadioButtonList ID="RadiShowType" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
</table>
</form>
</body>
</html>
