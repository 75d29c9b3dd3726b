<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminList.aspx.cs" Inherits="admin_user_AdminList" %>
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
<asp:Image ID="P_Go" runat="server" /> 管理员列表 <a href="SetAdmin.aspx">添加管理员</a>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><th>Id</th><th>用户名</th><th>真实姓名</th><th>管理员组</th><th>登录次数</th><th>最后登录</th><th>操作</th></tr>
<asp:Repeater ID="RepAdminList" runat="server" OnItemCommand="RepAdminList_ItemCommand" OnItemDataBound="RepAdminList_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("AdminId") %></td><td><%# Eval("UserName") %></td><td><%# Eval("TrueName") %></td><td><%# Eval("GroupName") %></td>
<td><%# Eval("LoginNum") %></td><td><%# Eval("LastLoginTime") %></td>
<td><a href="SetAdmin.aspx?AdminId=<%# Eval("AdminId") %>">修改</a> <asp:HyperLink ID="HyperLink1" runat="server" Text="独立权限" />
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("AdminId") %>' Text="删除" OnClientClick="return confirm('您确定要删除该管理员吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
