<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PowerGroupList.aspx.cs" Inherits="admin_user_PowerGroupList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 管理员组 <a href="PowerGroup.aspx">添加管理员组</a>
<table>
<tr><th>Id</th><th>组名</th><th>说明</th><th>操作</th></tr>
<asp:Repeater ID="RepPowerGroupList" runat="server" OnItemCommand="RepPowerGroupList_ItemCommand" OnItemDataBound="RepPowerGroupList_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("PowerId") %></td><td><%# Eval("GroupName") %></td><td><%# Eval("GroupDesc") %></td>
<td><a href="PowerGroup.aspx?PowerId=<%# Eval("PowerId") %>">修改</a> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("PowerId") %>' Text="删除" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
