<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selectspecial2.aspx.cs" Inherits="admin_special_selectspecial2" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<NineRays:FlyTreeView ID="SpecialTree" runat="server" OnPopulateNodes="SpecialTree_PopulateNodes" />
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
