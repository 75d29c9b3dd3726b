<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SinglePageList.aspx.cs" Inherits="admin_info_SinglePageList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>单页管理</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="SinglePageList.aspx">单页管理</a><asp:Literal ID="LitSinglePageClass" runat="server" />
<div><a href="SetSinglePage.aspx">添加单页</a> <a href="SinglePageClass.aspx">添加分类</a> 编号：<asp:TextBox ID="txtid" runat="server" Columns="6" /> <asp:Button ID="Button4" runat="server" Text="查找" OnClick="Button4_Click" /></div>
<asp:Repeater ID="RepSinglePageClass" runat="server" OnItemCommand="RepSinglePageClass_ItemCommand">
<HeaderTemplate><table id="ClassTable"><tr><td>分类</td><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><a href="SinglePageList.aspx?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a></td><td><a href="SinglePageClass.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("Id") %>'>生成</asp:LinkButton> <asp:LinkButton ID="LinkCopy" runat="server" CommandName="copy" CommandArgument='<%# Eval("Id") %>'>复制</asp:LinkButton> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Repeater ID="RepSinglePage" runat="server" OnItemCommand="RepSinglePage_ItemCommand">
<HeaderTemplate><table id="PageTable"><tr><td>选择</td><td>编号</td><td>标题</td><td>文件</td><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Id") %>' /></td><td><%# Eval("Title") %></td><td><%# Eval("FilePath") %>/<%# Eval("FileName") %>.<%# Eval("ExpandName") %></td><td><a href="SetSinglePage.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkCreate" runat="server" CommandName="Create" CommandArgument='<%# Eval("Id") %>'>生成</asp:LinkButton> <asp:LinkButton ID="LinkCopy" runat="server" CommandName="copy" CommandArgument='<%# Eval("Id") %>'>复制</asp:LinkButton> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
<div><asp:Button ID="Button1" runat="server" Text="生成所选" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="生成全部" OnClick="Button2_Click" /> <asp:Button ID="Button3" runat="server" Text="复制所选" OnClick="Button3_Click" /></div>
</form>
</body>
</html>
