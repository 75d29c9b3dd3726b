<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createtatal.aspx.cs" Inherits="admin_create_createtatal" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 一键生成</div>
</form>
</body>
</html>
