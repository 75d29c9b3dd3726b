<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InfoList.aspx.cs" Inherits="admin_form_InfoList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%@ Register Src="LeftForm.ascx" TagPrefix="uc" TagName="LeftForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>表单信息列表</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table><tr><td valign="top"><uc:LeftForm ID="LeftForm1" runat="server" /></td><td valign="top">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; 信息列表 <a href="Set_<%= modelForm.FormId %>.aspx">发布信息</a>
<div>
<asp:DropDownList ID="DropFieldName" runat="server" /> <asp:TextBox ID="txtKeywords" runat="server" /> <asp:Button ID="Button3" runat="server" Text="查询" OnClick="Button3_Click" />
</div>
<asp:Repeater ID="RepModelList" runat="server" OnItemDataBound="RepModelList_ItemDataBound" OnItemCommand="RepModelList_ItemCommand">
<HeaderTemplate><table id="InfoTable"><tr><td>选择</td><td>编号</td><asp:Literal ID="lit_head" runat="server" /><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Label ID="InfoId" runat="server" Text='<%# Eval("Id") %>' /></td><asp:Literal ID="lit_item" runat="server" /><td><a href="Set_<%# modelForm.FormId %>_show.aspx?Id=<%# Eval("Id") %>">查看</a> <a href="Set_<%# modelForm.FormId %>.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />
<div>
<asp:Button ID="Button2" runat="server" Text="删除所选" OnClick="Button2_Click" OnClientClick="return confirm('确定删除所选？')" />
<asp:Button ID="Button1" runat="server" Text="导出当前记录" OnClick="Button1_Click" />
<asp:Button ID="Button4" runat="server" Text="导出所有记录" OnClick="Button4_Click" />
</div>
</td></tr></table>
</form>
</body>
</html>
