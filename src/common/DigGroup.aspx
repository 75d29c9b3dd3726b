<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DigGroup.aspx.cs" Inherits="common_DigGroup" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>顶踩</title>
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
