<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setlikepage.aspx.cs" Inherits="admin_other_setlikepage" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 类似页 <a href="likepagelist.aspx">返回列表</a></div>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>模型</td><td><asp:DropDownList ID="DropModel" runat="server"><asp:ListItem Value="0">请选择模型</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>栏目 ID</td><td><asp:TextBox ID="txtColId" runat="server" Text="0" /> 0 时显示模型首页</td></tr>
<tr><td>模板</td><td><asp:TextBox ID="txtTemplate" runat="server" /> 模板方案中的文件，如 column.html</td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" /></td></tr>
</table>
</form>
</body>
</html>
