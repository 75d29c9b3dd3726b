<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SinglePageClass.aspx.cs" Inherits="admin_info_SinglePageClass" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>单页分类</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="SinglePageList.aspx">单页管理</a> &gt;&gt; 单页分类
<table>
<tr><td>分类名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>上级分类：</td><td><asp:DropDownList ID="ParentId" runat="server"><asp:ListItem Value="0">顶级分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
