<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="singlepageputonglist.aspx.cs" Inherits="admin_info_singlepageputonglist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>单页列表</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>样式：</td><td><asp:TextBox ID="txtStyleName" runat="server" /><asp:TextBox ID="txtStyleId" runat="server" style="display:none" /> <asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtStyleId').value='<%# Eval("StyleId") %>';ObriLin_$('txtStyleName').value=this.innerHTML"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>分类：</td><td><asp:RadioButtonList ID="ClassType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">指定的分类</asp:ListItem><asp:ListItem Value="2">当前分类</asp:ListItem></asp:RadioButtonList>
<asp:DropDownList ID="DropSinglePageClass" runat="server"><asp:ListItem Value="0">全部单页</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>标题链接：</td><td><asp:RadioButtonList ID="RadioSinglePageUrlForTitle" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">生成的页面</asp:ListItem><asp:ListItem Value="2">外部链接</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排版：</td><td><asp:DropDownList ID="Layout" runat="server"><asp:ListItem Value="table">表格</asp:ListItem><asp:ListItem Value="div">DIV</asp:ListItem><asp:ListItem Value="none">直接相连</asp:ListItem></asp:DropDownList> 每行 <asp:TextBox ID="txtColumn" runat="server" Text="1" Columns="4" /> 项</td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="插入标签" OnClick="Button1_Click" />
</form>
</body>
</html>
