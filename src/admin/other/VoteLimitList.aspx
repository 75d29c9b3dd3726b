<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VoteLimitList.aspx.cs" Inherits="admin_other_VoteLimitList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 投票限制方案 <a href="SetVoteLimit.aspx">添加方案</a>
<table>
<tr><th>Id</th><th>名称</th><th>更新时间</th><th>操作</th></tr>
<asp:Repeater ID="RepVoteLimit" runat="server" OnItemCommand="RepVoteLimit_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("UpdateTime") %></td>
<td><a href="SetVoteLimit.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="20" UrlPaging="true" UrlPageIndexName="p" />
</form>
</body>
</html>
