<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserModelList.aspx.cs" Inherits="admin_user_UserModelList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员模型管理 <a href="SetUserModel.aspx">添加会员模型</a>
<table>
<tr><th>Id</th><th>模型名称</th><th>表名</th><th>注册会员组</th><th>允许注册</th><th>操作</th></tr>
<asp:Repeater ID="RepUserModel" runat="server" OnItemCommand="RepUserModel_ItemCommand" OnItemDataBound="RepUserModel_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("ModelId") %></td><td><%# Eval("ModelName") %></td><td><%# Eval("TableName") %></td><td><%# GetUserGroupName(Eval("UserGroupId").ToString()) %></td><td><%# Eval("IsReg") %></td>
<td><a href="SetUserModel.aspx?ModelId=<%# Eval("ModelId") %>">修改</a> <a href="../field/FieldList.aspx?TableName=<%# Eval("TableName") %>">字段列表</a>
<asp:LinkButton ID="WebEidt" runat="server" Text="录入代码" OnClientClick='<%# "location.href=\"RegHtml.aspx?ModelId=" + Eval("ModelId") + "&Type=1\";return false;" %>' />
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("ModelId") %>' Text="删除" OnClientClick="return confirm('删除模型会删除它的表和字段，您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
