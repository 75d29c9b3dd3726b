<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LabelToFileList.aspx.cs" Inherits="admin_label_LabelToFileList" %>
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
<tr><td>RepLabel</td><td><asp:DropDownList ID="RepLabel" runat="server" OnItemCommand="RepLabel_ItemCommand"></asp:DropDownList></td></tr>
<tr><td>Pager</td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="Button2" OnClick="Button2_Click" /></td></tr>
</table>
</form>
</body>
</html>
