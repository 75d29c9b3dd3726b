<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setclass.aspx.cs" Inherits="admin_ask_setclass" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>设置问答分类</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="classlist.aspx">问答分类</a> &gt;&gt; 设置分类
<table>
<tr><td>上级分类</td><td><asp:DropDownList ID="dropParentId" runat="server"><asp:ListItem Value="0">作为顶级分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>中文名称</td><td><asp:TextBox ID="txtCnName" runat="server" /></td></tr>
<tr><td>英文名称</td><td><asp:TextBox ID="txtEnName" runat="server" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
<tr><td>描述</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>图片</td><td><asp:TextBox ID="txtImage" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td>点击</td><td><asp:TextBox ID="txtClick" runat="server" Text="0" /></td></tr>
<tr><td>模板</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>模板1</td><td><asp:TextBox ID="txtTemplate1" runat="server" /></td></tr>
<tr><td>模板2</td><td><asp:TextBox ID="txtTemplate2" runat="server" /></td></tr>
<tr><td>模板3</td><td><asp:TextBox ID="txtTemplate3" runat="server" /></td></tr>
<tr><td>模板4</td><td><asp:TextBox ID="txtTemplate4" runat="server" /></td></tr>
<tr><td>模板5</td><td><asp:TextBox ID="txtTemplate5" runat="server" /></td></tr>
</table>
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
</form>
</body>
</html>
