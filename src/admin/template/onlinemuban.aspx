<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="onlinemuban.aspx.cs" Inherits="admin_template_onlinemuban" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="ProgramList.aspx">模板方案</a> &gt;&gt; 在线模板
<asp:DataList ID="DataList1" runat="server" RepeatColumns="4" OnItemDataBound="DataList1_ItemDataBound" OnItemCommand="DataList1_ItemCommand">
<ItemTemplate><b><%# Eval("name") %></b> <asp:Literal ID="Literal1" runat="server" /> <asp:HyperLink ID="HyperLink1" runat="server" Text="安装" /></ItemTemplate>
</asp:DataList>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="12" AlwaysShow="true" ShowCustomInfoSection="Left" />
</form>
</body>
</html>
