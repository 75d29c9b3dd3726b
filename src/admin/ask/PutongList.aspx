<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="PutongList.aspx.cs" Inherits="admin_ask_putonglist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>问答普通列表标签</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>分类</td><td><asp:RadioButtonList ID="ClassType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="2" Selected="True">全部分类</asp:ListItem><asp:ListItem Value="0">指定分类</asp:ListItem><asp:ListItem Value="1">当前分类</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>指定分类</td><td><asp:DropDownList ID="DropSinglePageClass" runat="server"><asp:ListItem Value="0">无</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>问题条数</td><td><asp:TextBox ID="txtInfoNum" runat="server" Text="10" /></td></tr>
<tr><td>排版</td><td><asp:RadioButtonList ID="Layout" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="table" Selected="True">表格</asp:ListItem><asp:ListItem Value="div">DIV</asp:ListItem><asp:ListItem Value="none">无</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>每行列数</td><td><asp:TextBox ID="txtColumn" runat="server" Text="1" /></td></tr>
<tr><td>样式</td><td><asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a>(<%# Eval("StyleId") %>) </ItemTemplate></asp:Repeater></td></tr>
<tr><td>样式名称</td><td><asp:TextBox ID="txtStyleName" runat="server" /></td></tr>
<tr><td>样式编号</td><td><asp:TextBox ID="txtStyleId" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="Id desc" /></td></tr>
<tr><td>状态</td><td><asp:RadioButtonList ID="RadStatus" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="-1" Selected="True">全部</asp:ListItem><asp:ListItem Value="0">待解决</asp:ListItem><asp:ListItem Value="1">已解决</asp:ListItem><asp:ListItem Value="2">已关闭</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>标题长度</td><td><asp:TextBox ID="txtLength" runat="server" Text="0" /></td></tr>
<tr><td>最低悬赏</td><td><asp:TextBox ID="txtReward" runat="server" Text="0" /></td></tr>
<tr><td>日期格式</td><td><asp:TextBox ID="txtFormatTimeId" runat="server" /></td></tr>
<tr><td>每几条插入</td><td><asp:TextBox ID="txtRowInsert" runat="server" /></td></tr>
<tr><td>插入的 HTML</td><td><asp:TextBox ID="txtInsertHtml" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
