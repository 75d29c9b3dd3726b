<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GradeList.aspx.cs" Inherits="admin_user_GradeList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>积分等级</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员管理 &gt; 积分等级 <a href="SetGrade.aspx">添加积分等级</a>
<table>
<tr><th>Id</th><th>名称</th><th>等级（名称|图片|排序|积分）</th><th>启用</th><th>系统内置</th><th>操作</th></tr>
<asp:Repeater ID="RepUserGradeList" runat="server" OnItemCommand="RepUserGradeList_ItemCommand" OnItemDataBound="RepUserGradeList_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("Grade") %></td><td><%# Eval("IsEnabled") %></td><td><%# Eval("IsSystem") %></td>
<td><a href="SetGrade.aspx?Id=<%# Eval("Id") %>">修改</a>
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
