<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="infoList.aspx.cs" Inherits="admin_oa_InfoList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Src="LeftInfo.ascx" TagPrefix="uc" TagName="LeftInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>我的流程信息</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table><tr><td valign="top"><uc:LeftInfo ID="LeftInfo1" runat="server" /></td><td valign="top">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; 我的流程信息
<div>
<asp:DropDownList ID="DropFieldName" runat="server"><asp:ListItem Value="Id">编号</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtKeywords" runat="server" /> <asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click" />
</div>
<asp:Repeater ID="RepModelList" runat="server" OnItemDataBound="RepModelList_ItemDataBound" OnItemCommand="RepModelList_ItemCommand">
<HeaderTemplate><table id="InfoTable"><tr><td>选择</td><td>编号</td><asp:Literal ID="lit_head" runat="server" /><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Label ID="InfoId" runat="server" Text='<%# Eval("Id") %>' /></td><asp:Literal ID="lit_item" runat="server" /><td><%# GetFlowStatus(Eval("Status").ToString()) %> <a href="flow/showworkflow.aspx?FlowId=<%# Eval("FlowId") %>&InfoId=<%# Eval("Id") %>">查看流程</a> <asp:Literal ID="LitUpdate" runat="server" /> <asp:LinkButton ID="LinkButton1" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />
<div>
<asp:Button ID="Button1" runat="server" Text="生成所选" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="删除所选" OnClick="Button2_Click" OnClientClick="return confirm('确定删除所选？')" />
</div>
</td></tr></table>
</form>
</body>
</html>
