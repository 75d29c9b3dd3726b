<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setuseriframe.aspx.cs" Inherits="admin_user_setuseriframe" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="useriframelist.aspx">会员中心导航</a> &gt;&gt; 设置导航
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>样式表：</td><td><asp:TextBox ID="txtCssName" runat="server" Columns="50" /> 相对 user/，如 css/css.css</td></tr>
<tr><td>模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" Columns="50" /> <input type="button" value="选择" onclick="WinOpenLhgDialog('选择模板','../template/SelectTemplate.aspx?ControlId=txtTemplate',600,500)" /></td></tr>
<tr><td>头部代码：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>Left默认链接：</td><td><asp:TextBox ID="txtLeft" runat="server" Columns="50" /> 相对 user/</td></tr>
<tr><td>Right默认链接：</td><td><asp:TextBox ID="txtRight" runat="server" Columns="50" /> 相对 user/</td></tr>
<tr><td>自定义Aspx.cs：</td><td><asp:RadioButtonList ID="RadAspxcs" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
