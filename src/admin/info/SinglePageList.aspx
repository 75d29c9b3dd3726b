<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SinglePageList.aspx.cs" Inherits="admin_info_SinglePageList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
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
<tr><td>ParentId</td><td><asp:int ID="ParentId" runat="server" /></td></tr>
<tr><td>LitSinglePageClass</td><td><asp:Literal ID="LitSinglePageClass" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RepSinglePage</td><td><asp:DropDownList ID="RepSinglePage" runat="server" OnItemCommand="RepSinglePage_ItemCommand"></asp:DropDownList></td></tr>
<tr><td>RepSinglePageClass</td><td><asp:Repeater ID="RepSinglePageClass" runat="server" OnItemCommand="RepSinglePageClass_ItemCommand"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
<tr><td>txtid</td><td><asp:TextBox ID="txtid" runat="server" /></td></tr>
<tr><td>Pager</td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
