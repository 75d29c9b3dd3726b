<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserGroupList.aspx.cs" Inherits="admin_user_UserGroupList" %>
<%@ Register Src="LeftUserGroup.ascx" TagName="LeftUserGroup" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>会员组</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员管理 &gt; 会员组
<uc1:LeftUserGroup ID="LeftUserGroup1" runat="server" />
<table>
<tr><th>Id</th><th>会员组</th><th>会员模型</th><th>会员数</th><th>操作</th></tr>
<asp:Repeater ID="RepUserGroup" runat="server" OnItemCommand="RepUserGroup_ItemCommand" OnItemDataBound="RepUserGroup_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("UserGroupId") %></td><td><%# Eval("GroupName") %></td><td><%# GetUserModelName(Eval("ModelId").ToString()) %></td><td><%# GetUserNum(Eval("UserGroupId").ToString()) %></td>
<td><asp:LinkButton ID="LinkButton1" runat="server" CommandName="setusergroup" CommandArgument='<%# Eval("ModelId") + "," + Eval("UserGroupId") %>' Text="设为默认组" />
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("UserGroupId") %>' Text="删除" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
