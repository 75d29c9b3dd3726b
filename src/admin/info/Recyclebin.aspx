<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Recyclebin.aspx.cs" Inherits="admin_info_Recyclebin" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Src="ModelLeft.ascx" TagPrefix="uc" TagName="ModelLeft" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>回收站</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; 回收站
<uc:ModelLeft ID="ModelLeft1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<div><asp:DropDownList ID="DropFieldName" runat="server"><asp:ListItem Value="Id">编号</asp:ListItem></asp:DropDownList> <asp:TextBox ID="txtKeywords" runat="server" /> <asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click" /></div>
<asp:Repeater ID="RepModelList" runat="server" OnItemDataBound="RepModelList_ItemDataBound" OnItemCommand="RepModelList_ItemCommand">
<HeaderTemplate><table id="InfoTable"><tr><td>选择</td><td>编号</td><asp:Literal ID="lit_head" runat="server" /><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Label ID="InfoId" runat="server" Text='<%# Eval("Id") %>' /></td><asp:Literal ID="lit_item" runat="server" /><td><asp:LinkButton ID="LinkRcycle" runat="server" CommandName="rcycle" CommandArgument='<%# Eval("Id") %>'>还原</asp:LinkButton> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定彻底删除？')">彻底删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />
<div>
<asp:Button ID="Button1" runat="server" Text="还原所选" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="彻底删除所选" OnClick="Button2_Click" OnClientClick="return confirm('确定彻底删除所选？')" />
<asp:Button ID="Button4" runat="server" Text="导出当前记录" OnClick="Button4_Click" />
<asp:Button ID="Button5" runat="server" Text="导出所有记录" OnClick="Button5_Click" />
</div>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
