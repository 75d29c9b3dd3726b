<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="themelist.aspx.cs" Inherits="user_exam_themelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 我的试题 <a href="settheme.aspx">添加试题</a>
<div>分类：<asp:DropDownList ID="DropClass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropClass_SelectedIndexChanged"><asp:ListItem Value="0">全部</asp:ListItem></asp:DropDownList>
类型：<asp:DropDownList ID="DropThemeType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropThemeType_SelectedIndexChanged"><asp:ListItem Value="|0">全部</asp:ListItem><asp:ListItem Value="select|1">单选题</asp:ListItem><asp:ListItem Value="select|2">多选题</asp:ListItem><asp:ListItem Value="select|3">不定项选择题</asp:ListItem><asp:ListItem Value="bool|0">判断题</asp:ListItem><asp:ListItem Value="input|0">填空题</asp:ListItem><asp:ListItem Value="char|0">问答题（单行）</asp:ListItem><asp:ListItem Value="nvarchar|0">问答题（多行）</asp:ListItem><asp:ListItem Value="ntext|0">问答题（编辑器）</asp:ListItem></asp:DropDownList>
题目：<asp:TextBox ID="txtName" runat="server" /><asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></div>
<table>
<tr><td></td><td>编号</td><td>题目</td><td>类型</td><td>分类</td><td>状态</td><td>操作</td></tr>
<asp:Repeater ID="RepTheme" runat="server" OnItemCommand="RepTheme_ItemCommand" OnItemDataBound="RepTheme_OnItemDataBound"><ItemTemplate>
<tr class="<%# RowStyle %>"><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="LitId" runat="server" Text='<%# Eval("Id") %>' /></td>
<td><%# D.Common.Function.HtmlDecode(Eval("Question").ToString()) %></td><td><%# Eval("TypeValue") %></td><td><%# GetClassName(Eval("ClassId").ToString()) %></td><td><%# GetStatus(Eval("Status").ToString()) %></td>
<td><asp:Literal ID="LitEdit" runat="server" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button3" runat="server" Text="删除选中" OnClick="Button3_Click" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
