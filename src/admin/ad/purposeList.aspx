<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="purposeList.aspx.cs" Inherits="admin_ad_purposelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="adzonelist.aspx">广告位管理</a> &gt;&gt; 广告特效 <a href="setpurpose.aspx">添加特效</a>
<table>
<tr><td></td><td>ID</td><td>名称</td><td>操作</td></tr>
<asp:Repeater ID="RepPurpose" runat="server" OnItemCommand="RepPurpose_ItemCommand"><ItemTemplate>
<tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Id") %>' /></td><td><%# Eval("Name") %></td>
<td><a href="setpurpose.aspx?Id=<%# Eval("Id") %>">修改</a>
<asp:LinkButton ID="lnkCreate" runat="server" CommandName="Create" CommandArgument='<%# Eval("Id") %>'>生成JS</asp:LinkButton>
<asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="生成选中的JS" OnClick="Button1_Click" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</form>
</body>
</html>
