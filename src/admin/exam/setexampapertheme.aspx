<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setexampapertheme.aspx.cs" Inherits="admin_exam_setexampapertheme" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 试卷题型
<table>
<tr><td>题型名称：</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr><td>题型：</td><td><asp:RadioButtonList ID="RadThemeType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">单选题</asp:ListItem><asp:ListItem Value="2">多选题</asp:ListItem><asp:ListItem Value="3">不定项选择题</asp:ListItem><asp:ListItem Value="4">填空题</asp:ListItem><asp:ListItem Value="5">判断题</asp:ListItem><asp:ListItem Value="6">问答题（单行）</asp:ListItem><asp:ListItem Value="7">问答题（多行）</asp:ListItem><asp:ListItem Value="8">问答题（编辑器）</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td><span id="ValueName" runat="server">每题分值</span>：</td><td><asp:TextBox ID="txtThemeValue" runat="server" Text="0" /></td></tr>
<tr><td>少选得分：</td><td><div id="DivLess" runat="server" style="display:none"></div><asp:TextBox ID="txtLessValue" runat="server" Text="0" /></td></tr>
<tr><td>空数：</td><td><div id="DivKongNum" runat="server" style="display:none"></div><asp:TextBox ID="txtKongNum" runat="server" Text="0" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td>出题方式：</td><td><asp:RadioButtonList ID="RadThemeSource" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">手工选题</asp:ListItem><asp:ListItem Value="2">随机抽题</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<div id="Tab1" runat="server">
试题编号（逗号分开）：<asp:TextBox ID="txtThemeId" runat="server" /> <a href="javascript:" onclick="window.open('selecttheme.aspx?ControlId=txtThemeId&amp;t=' + (document.querySelector('input[name=RadThemeType]:checked') || {}).value)">选择试题</a>
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="显示试题" OnClick="ImageButton1_Click" />
<table>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_OnItemDataBound"><ItemTemplate>
<tr class="<%# RowStyle %>"><td><asp:Literal ID="LitId" runat="server" Text='<%# Eval("Id") %>' /></td><td><%# D.Common.Function.HtmlDecode(Eval("Question").ToString()) %></td><td><%# Eval("TypeValue") %></td>
<td><asp:TextBox ID="txtOrderId" runat="server" Text='<%# Eval("OrderId") %>' /></td><td><asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>'>移除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button5" runat="server" Text="排序" OnClick="Button5_Click" />
</div>
<div id="Tab2" runat="server" style="display:none">
抽题数：<asp:TextBox ID="txtThemeNum" runat="server" Text="0" />
难度：<asp:DropDownList ID="DropStartDifficult" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem></asp:DropDownList>
至 <asp:DropDownList ID="DropEndDifficult" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5" Selected="True">5</asp:ListItem></asp:DropDownList>
分类：<asp:TextBox ID="txtClassName" runat="server" /><asp:TextBox ID="txtClassId" runat="server" Text="0" /><a href="javascript:" onclick="window.open('selectexamClass.aspx?ControlId1=txtClassName&amp;ControlId2=txtClassId')">选择分类</a>
</div>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
