<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tableinfolist.aspx.cs" Inherits="user_common_TableInfoList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>选择</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript">
function Sel(value, text) {
    var o = window.opener || window.parent;
    o.document.getElementById('<%= HttpUtility.JavaScriptStringEncode(ControlId) %>').value = text;
    var id = o.document.getElementById('<%= HttpUtility.JavaScriptStringEncode(ControlId) %>_Id');
    if (id) id.value = value;
    if (window.opener) window.close();
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> <asp:TextBox ID="txtWord" runat="server" /> <asp:Button ID="Button1" runat="server" Text="查找" OnClick="Button1_Click" /></div>
<asp:Repeater ID="RepInfoList" runat="server" OnItemDataBound="RepInfoList_ItemDataBound">
<HeaderTemplate><table><tr><asp:Literal ID="lit_head" runat="server" /><td>选择</td></tr></HeaderTemplate>
<ItemTemplate><asp:Literal ID="lit_item" runat="server" /></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
