<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pic.aspx.cs" Inherits="admin_iframe_pic" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:DataList ID="DataList1" runat="server" RepeatColumns="10">
    <ItemTemplate><a href="javascript:" onclick="ObriLin_SetOpener('txtImages', '<%# Eval("Name") %>'); window.close();"><img src="<%# Eval("Name") %>" alt="<%# Eval("Name") %>" /></a></ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
