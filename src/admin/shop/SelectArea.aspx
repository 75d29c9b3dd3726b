<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectArea.aspx.cs" Inherits="admin_shop_SelectArea" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<NineRays:FlyTreeView ID="ColTree" runat="server" OnPopulateNodes="ColTree_PopulateNodes" />
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
