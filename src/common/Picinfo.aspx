<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Picinfo.aspx.cs" Inherits="common_picinfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>图片预览</title>
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<asp:Literal ID="Literal1" runat="server" />
</body>
</html>
