<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fieldimagelist.aspx.cs" Inherits="admin_field_fieldimagelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> 字段图片 <a href="setfieldimage.aspx">添加字段图片</a>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><th>Id</th><th>名称</th><th>宽×高</th><th>操作</th></tr>
<asp:Repeater ID="RepFieldImage" runat="server" OnItemCommand="RepFieldImage_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("Width") %>×<%# Eval("Height") %></td>
<td><a href="setfieldimage.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('确定删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
