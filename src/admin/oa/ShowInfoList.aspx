<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowInfoList.aspx.cs" Inherits="ObriLin.oa.admin_oa_ShowInfoList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Src="LeftInfo.ascx" TagPrefix="uc" TagName="LeftInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>已发布信息</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table><tr><td valign="top"><uc:LeftInfo ID="LeftInfo1" runat="server" /></td><td valign="top">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; 已发布信息
<div>
<asp:DropDownList ID="DropFieldName" runat="server"><asp:ListItem Value="Id">编号</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtKeywords" runat="server" /> <asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click" />
</div>
<asp:Repeater ID="RepModelList" runat="server" OnItemDataBound="RepModelList_ItemDataBound">
<HeaderTemplate><table id="InfoTable"><tr><td>编号</td><asp:Literal ID="lit_head" runat="server" /><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:Label ID="InfoId" runat="server" Text='<%# Eval("Id") %>' /></td><asp:Literal ID="lit_item" runat="server" /><td><a href="flow/showworkflow2.aspx?FlowId=<%# Eval("FlowId") %>&InfoId=<%# Eval("Id") %>">查看</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />

</td></tr></table>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
