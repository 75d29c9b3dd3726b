<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TagList.aspx.cs" Inherits="admin_other_TagList" %>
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
<asp:Image ID="P_Go" runat="server" /> 关键字 <a href="SetTag.aspx">添加关键字</a>
<asp:TextBox ID="txtName" runat="server" /> <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
<table>
<tr><th></th><th>Id</th><th>关键字</th><th>点击</th><th>最后使用</th><th>操作</th></tr>
<asp:Repeater ID="RepTag" runat="server" OnItemCommand="RepTag_ItemCommand">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("TagId") %>' style="display:none" /></td><td><%# Eval("TagId") %></td><td><%# Eval("Name") %></td><td><%# Eval("Hits") %></td><td><%# Eval("LastUseTime") %></td>
<td><a href="SetTag.aspx?TagId=<%# Eval("TagId") %>">修改</a> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("TagId") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button1_Click" OnClientClick="return confirm('您确定要删除选中的关键字吗?')" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
