<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="symbol.aspx.cs" Inherits="admin_common_symbol" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 特殊符号
<div><a href="javascript:" onclick="ObriLin_InsertText(this.innerHTML)">&copy;</a> <a href="javascript:" onclick="ObriLin_InsertText(this.innerHTML)">&reg;</a> <a href="javascript:" onclick="ObriLin_InsertText(this.innerHTML)">&trade;</a> <a href="javascript:" onclick="ObriLin_InsertText(this.innerHTML)">★</a> <a href="javascript:" onclick="ObriLin_InsertText(this.innerHTML)">●</a> <a href="javascript:" onclick="ObriLin_InsertText(this.innerHTML)">→</a></div>
</form>
</body>
</html>
