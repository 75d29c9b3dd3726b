<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="datetimeformats.aspx.cs" Inherits="admin_common_datetimeformats" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
