<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setpage.aspx.cs" Inherits="admin_userspace_setpage" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 空间页面
<table>
<tr><td>链接名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>文件名称</td><td><asp:TextBox ID="txtEnName" runat="server" />.aspx</td></tr>
<tr><td>模板文件</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>页面类型</td><td><asp:RadioButtonList ID="PageType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">普通页面</asp:ListItem><asp:ListItem Value="1">模型列表</asp:ListItem><asp:ListItem Value="2">模型内容</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>内容模型</td><td><asp:DropDownList ID="DropModel" runat="server"><asp:ListItem Value="0">无</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>是否显示</td><td><asp:RadioButtonList ID="RadIsShow" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">显示</asp:ListItem><asp:ListItem Value="False">不显示</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Button ID="Button3" runat="server" Text="保存并生成" OnClick="Button1_Click" />
</form>
</body>
</html>
