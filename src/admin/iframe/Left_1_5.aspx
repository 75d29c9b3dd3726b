<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left_1_5.aspx.cs" Inherits="admin_iframe_Left_1_5" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
