<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PowerInfoList.aspx.cs" Inherits="ObriLin.ADMIN.admin_info_PowerInfoList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>信息权限</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 信息权限 <a href="SetPowerInfo.aspx">添加</a>
<asp:Repeater ID="RepPowerInfo" runat="server" OnItemCommand="RepPowerInfo_ItemCommand">
<HeaderTemplate><table id="PowerInfoTable"><tr><td>编号</td><td>名称</td><td>模型</td><td>权限类型</td><td>调用</td><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("ModelName") %></td><td><%# PowerType(Eval("PowerType").ToString()) %></td><td>{D_UserPowerInfo_<%# Eval("Id") %>}</td><td><a href="SetPowerInfo.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
</form>
</body>
</html>
