<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CommentList.aspx.cs" Inherits="admin_info_CommentList" %>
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
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RepCommentList</td><td><asp:DropDownList ID="RepCommentList" runat="server" OnItemDataBound="RepCommentList_ItemDataBound"></asp:DropDownList></td></tr>
<tr><td>TabTitle0</td><td><div id="TabTitle0" runat="server"></div></td></tr>
<tr><td>TabTitle1</td><td><div id="TabTitle1" runat="server"></div></td></tr>
<tr><td>TabTitle2</td><td><div id="TabTitle2" runat="server"></div></td></tr>
<tr><td>Pager</td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
