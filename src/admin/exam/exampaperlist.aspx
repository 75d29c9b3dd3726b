<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="exampaperlist.aspx.cs" Inherits="admin_exam_exampaperlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
试卷管理 <a href="SetExamPaper.aspx">添加试卷</a>
<table>
<tr><td></td><td>编号</td><td>试卷名称</td><td>操作</td></tr>
<asp:Repeater ID="RepExampaper" runat="server" OnItemCommand="RepExampaper_ItemCommand"><ItemTemplate>
<tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="LitId" runat="server" Text='<%# Eval("ItemId") %>' /></td>
<td><a href="<%# GetUrl(Eval("ItemId").ToString()) %>" target="_blank"><%# Eval("Name") %></a></td>
<td><a href="SetExamPaper.aspx?ItemId=<%# Eval("ItemId") %>">修改</a> <a href="exampaperitemlist.aspx?ItemId=<%# Eval("ItemId") %>">题型</a> <a href="resultlist.aspx?Id=<%# Eval("ItemId") %>">成绩</a> <a href="html.aspx?ItemId=<%# Eval("ItemId") %>">表单</a>
<asp:LinkButton ID="LinkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("ItemId") %>'>生成</asp:LinkButton>
<asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("ItemId") %>' OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button3" runat="server" Text="删除选中" OnClick="Button3_Click" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
