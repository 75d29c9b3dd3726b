<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TableInfoList.aspx.cs" Inherits="admin_common_TableInfoList" %>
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
<asp:Image ID="P_Go" runat="server" /> 选择
<asp:TextBox ID="txtWord" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
<table>
<asp:Repeater ID="RepInfoList" runat="server" OnItemDataBound="RepInfoList_ItemDataBound">
<HeaderTemplate><tr><asp:Literal ID="lit_head" runat="server" /><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><asp:Literal ID="lit_item" runat="server" /></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" />
<script type="text/javascript">function Sel(value, text) { var w = window.parent || window.opener; var id = '<%= HttpUtility.JavaScriptStringEncode(Request.QueryString["ControlId"] ?? "") %>'; if (w.ObriLin_$(id)) w.ObriLin_$(id).value = value; if (w.ObriLin_$(id + "_Text")) w.ObriLin_$(id + "_Text").value = text; if (window.frameElement && frameElement.api) frameElement.api.close(); else window.close(); }</script>
</form>
</body>
</html>
