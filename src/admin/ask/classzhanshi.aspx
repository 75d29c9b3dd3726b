<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="classzhanshi.aspx.cs" Inherits="admin_ask_classzhanshi" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>问答分类展示标签</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>分类</td><td><asp:RadioButtonList ID="RadTransfer" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">顶级分类</asp:ListItem><asp:ListItem Value="1">指定分类</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>指定分类</td><td><asp:CheckBoxList ID="ColumnList" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td></tr>
<tr><td>显示本分类</td><td><asp:CheckBox ID="CheckIsMyColumn" runat="server" Checked="True" /></td></tr>
<tr><td>显示下级分类</td><td><asp:CheckBox ID="CheckIsChildColumn" runat="server" /></td></tr>
<tr><td>下级分类</td><td><asp:RadioButtonList ID="RadioChild" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">直接下级</asp:ListItem><asp:ListItem Value="1">全部下级</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>分类个数（0 不限）</td><td><asp:TextBox ID="txtClassNum" runat="server" Text="0" /></td></tr>
<tr><td>样式</td><td><asp:Repeater ID="Repeater4" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtColNavStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtColNavStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a>(<%# Eval("StyleId") %>) </ItemTemplate></asp:Repeater><br /><asp:Repeater ID="Repeater8" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtColNavStyleName').value='<%# Eval("Name") %>';ObriLin_$('txtColNavStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a>(<%# Eval("StyleId") %>) </ItemTemplate></asp:Repeater></td></tr>
<tr><td>样式编号</td><td><asp:TextBox ID="txtColNavStyleId" runat="server" /> <input type="text" id="txtColNavStyleName" readonly="readonly" /></td></tr>
<tr><td>ajax 调用</td><td><asp:CheckBox ID="ChColNavAjax" runat="server" /></td></tr>
<tr><td>排版</td><td><asp:RadioButtonList ID="RadNavigationLayout" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="table" Selected="True">表格</asp:ListItem><asp:ListItem Value="div">DIV</asp:ListItem><asp:ListItem Value="none">无</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>每行列数</td><td><asp:TextBox ID="txtNavigationColumn" runat="server" Text="1" /></td></tr>
<tr><td>方向</td><td><asp:RadioButtonList ID="RadDirectionList_3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="H" Selected="True">横向</asp:ListItem><asp:ListItem Value="V">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>每项的标签</td><td><asp:TextBox ID="txtDivRepP3" runat="server" Text="p" /></td></tr>
<tr><td>DIV 的 id</td><td><asp:TextBox ID="txtDivRepId3" runat="server" /></td></tr>
<tr><td>DIV 的 class</td><td><asp:TextBox ID="txtDivRepClass3" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button8" runat="server" Text="确定" OnClick="Button8_Click" /></td></tr>
</table>
</form>
</body>
</html>
