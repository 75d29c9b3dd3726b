<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InfoList.aspx.cs" Inherits="admin_info_InfoList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Src="LeftInfo.ascx" TagPrefix="uc" TagName="LeftInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>信息列表</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table><tr><td valign="top"><uc:LeftInfo ID="LeftInfo1" runat="server" /></td><td valign="top">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; 信息列表
<div>
<asp:DropDownList ID="DropFieldName" runat="server"><asp:ListItem Value="Id">编号</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtKeywords" runat="server" /> <asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click" />
排序：<asp:DropDownList ID="DropOrder" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged"><asp:ListItem Value="id desc">默认排序</asp:ListItem></asp:DropDownList>
</div>
<asp:Panel ID="SelectSearch" runat="server">
<asp:Repeater ID="RepSelect" runat="server" OnItemDataBound="RepSelect_ItemDataBound"><ItemTemplate><%# Eval("Alias") %>：<asp:DropDownList ID="dropSelect" runat="server" onchange="if(this.value!='0')location.href=this.value" /> </ItemTemplate></asp:Repeater>
</asp:Panel>
<asp:Repeater ID="RepModelList" runat="server" OnItemDataBound="RepModelList_ItemDataBound" OnItemCommand="RepModelList_ItemCommand">
<HeaderTemplate><table id="InfoTable"><tr><td>选择</td><td>编号</td><asp:Literal ID="lit_head" runat="server" /><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Label ID="InfoId" runat="server" Text='<%# Eval("Id") %>' /></td><asp:Literal ID="lit_item" runat="server" /><td><a href="../browse/Info.aspx?ModelId=<%# modelInfoModel.ModelId %>&Id=<%# Eval("Id") %>" target="_blank">预览</a> <%# GetEdit(Eval("Id").ToString(), Eval("InsertWeb").ToString()) %> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />
<div>
<asp:Button ID="Button1" runat="server" Text="生成所选" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="删除所选" OnClick="Button2_Click" OnClientClick="return confirm('确定删除所选？')" />
<asp:Button ID="ButAuditing" runat="server" Text="审核所选" OnClick="Button6_Click" />
<asp:Button ID="Button10" runat="server" Text="复制所选" OnClick="Button10_Click" />
<asp:Button ID="Button6" runat="server" Text="批量转移" OnClick="Button6_Click1" />
<asp:Button ID="Button7" runat="server" Text="批量修改" OnClick="Button7_Click" />
<asp:Button ID="Button4" runat="server" Text="导出当前记录" OnClick="Button4_Click" />
<asp:Button ID="Button5" runat="server" Text="导出所有记录" OnClick="Button5_Click" />
<asp:Button ID="Button8" runat="server" Text="生成索引" OnClick="Button8_Click" />
<asp:Button ID="Button9" runat="server" Text="删除索引" OnClick="Button9_Click" />
<asp:Button ID="Button11" runat="server" Text="推送到其他站点" OnClick="Button11_Click" />
</div>
</td></tr></table>
</form>
</body>
</html>
