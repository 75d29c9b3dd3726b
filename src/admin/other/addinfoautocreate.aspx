<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addinfoautocreate.aspx.cs" Inherits="admin_other_addinfoautocreate" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 添加、修改信息时自动生成</div>
<table>
<tr><th>模型</th><th>首页</th><th>模型首页</th><th>栏目页（一级栏目）</th><th>模型内容页</th><th>栏目内容页（一级栏目）</th><th>单页 ID</th></tr>
<asp:Repeater ID="RepModel" runat="server" OnItemDataBound="RepMode_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("ModelName") %><asp:HiddenField ID="ModelId" runat="server" Value='<%# Eval("ModelId") %>' /></td>
<td><asp:CheckBox ID="CheckIndexPage" runat="server" /></td><td><asp:CheckBox ID="CheckModelPage" runat="server" /></td>
<td><asp:CheckBoxList ID="CheckColumn" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" ClientIDMode="AutoID" /></td>
<td><asp:CheckBox ID="CheckModelInfo" runat="server" /></td>
<td><asp:CheckBoxList ID="CheckColumnInfo" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" ClientIDMode="AutoID" /></td>
<td><asp:TextBox ID="txtSinglePageId" runat="server" Width="80" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
