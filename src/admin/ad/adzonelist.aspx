<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="adzonelist.aspx.cs" Inherits="admin_ad_adzonelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="adzonelist.aspx">广告位管理</a><asp:Literal ID="LitStyleClass" runat="server" />
 <a href="setadzone.aspx">添加广告位</a> <a href="adClass.aspx">添加广告类别</a> <a href="purposeList.aspx">广告特效</a>
<table>
<asp:Repeater ID="RepAdClass" runat="server" OnItemCommand="RepAdClass_ItemCommand"><ItemTemplate>
<tr><td colspan="4"><a href="adzonelist.aspx?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a> <a href="adClass.aspx?Id=<%# Eval("Id") %>">修改</a>
<asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除这个类别吗？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
<tr><td>ID</td><td>广告位名称</td><td>显示方式</td><td>操作</td></tr>
<asp:Repeater ID="RepAdZone" runat="server" OnItemCommand="RepAdZone_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><a href="adList.aspx?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a></td><td><%# GetShowType(Eval("ShowType").ToString()) %></td>
<td><a href="setad.aspx?ParentId=<%# Eval("Id") %>">添加广告</a> <a href="setadzone.aspx?Id=<%# Eval("Id") %>">修改</a>
<asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除这个广告位吗？');">删除</asp:LinkButton>
 JS调用：&lt;script src="/common/adZone.aspx?Id=<%# Eval("Id") %>"&gt;&lt;/script&gt;</td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</form>
</body>
</html>
