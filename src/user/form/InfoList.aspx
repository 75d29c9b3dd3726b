<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InfoList.aspx.cs" Inherits="user_form_InfoList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>我的表单信息</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; 我的信息 <a href="Set_<%= modelForm.FormId %>.aspx">发布信息</a>
<asp:Repeater ID="RepModelList" runat="server" OnItemDataBound="RepModelList_ItemDataBound" OnItemCommand="RepModelList_ItemCommand">
<HeaderTemplate><table><tr><td>选择</td><td>编号</td><asp:Literal ID="lit_head" runat="server" /><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Label ID="InfoId" runat="server" Text='<%# Eval("Id") %>' /></td><asp:Literal ID="lit_item" runat="server" /><td><a href="Set_<%# modelForm.FormId %>_show.aspx?Id=<%# Eval("Id") %>">查看</a> <a href="Set_<%# modelForm.FormId %>.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />
<asp:Button ID="Button2" runat="server" Text="删除所选" OnClick="Button2_Click" OnClientClick="return confirm('确定删除所选？')" />
</form>
</body>
</html>
