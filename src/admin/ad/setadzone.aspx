<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setadzone.aspx.cs" Inherits="admin_ad_setadzone" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="adzonelist.aspx">广告位管理</a> &gt;&gt; 设置广告位
<table>
<tr><td>广告位名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>所属类别：</td><td><asp:DropDownList ID="Class" runat="server"><asp:ListItem Value="0">不属于任何类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>显示方式：</td><td><asp:RadioButtonList ID="RadioShowType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">权重随机</asp:ListItem><asp:ListItem Value="2">权重优先</asp:ListItem><asp:ListItem Value="3">创建时间</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>启用：</td><td><asp:RadioButtonList ID="IsEnabled" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
