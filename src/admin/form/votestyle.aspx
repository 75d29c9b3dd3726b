<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="votestyle.aspx.cs" Inherits="admin_form_votestyle" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>投票样式</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="votelist.aspx">投票管理</a> &gt;&gt; 投票样式
<table>
<tr><td>样式名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>所属分类：</td><td><asp:DropDownList ID="StyleClass" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />{Name} 投票名称 {Content} 说明 {Items} 投票项 {Submit} 投票按钮</td></tr>
</table>
<asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" />
</form>
</body>
</html>
