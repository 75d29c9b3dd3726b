<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="robotlist.aspx.cs" Inherits="admin_kf_robotlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 机器人问答 <a href="setrobot.aspx">添加问答</a> <a href="createrobot.aspx">生成机器人聊天界面</a>
<table>
<tr><th>Id</th><th>问题</th><th>被问次数</th><th>更新时间</th><th>操作</th></tr>
<asp:Repeater ID="RepRobot" runat="server" OnItemCommand="RepRobot_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Title") %></td><td><%# Eval("Click") %></td><td><%# Eval("UpdateTime") %></td>
<td><a href="setrobot.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
