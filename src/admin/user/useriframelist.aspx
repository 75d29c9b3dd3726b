<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="useriframelist.aspx.cs" Inherits="admin_user_useriframelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员中心导航 <a href="setuseriframe.aspx">添加导航</a>
<table>
<tr><th></th><th>Id</th><th>名称</th><th>左栏</th><th>右栏</th><th>操作</th></tr>
<asp:Repeater ID="RepUserIframe" runat="server" OnItemCommand="RepUserIframe_ItemCommand" OnItemDataBound="RepUserIframe_ItemDataBound">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Literal ID="Literal1" runat="server" Visible="false" Text='<%# Eval("Id") %>' /></td><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("LeftUrl") %></td><td><%# Eval("RightUrl") %></td>
<td><a href="setuseriframe.aspx?Id=<%# Eval("Id") %>">修改</a> <a href="useriframeleftlist.aspx?ParentId=<%# Eval("Id") %>">左侧链接</a> <asp:Literal ID="LitAspxcs" runat="server" /> <asp:LinkButton ID="lnkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("Id") %>' Text="生成头部" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="生成选中的导航" OnClick="Button1_Click" />
</form>
</body>
</html>
