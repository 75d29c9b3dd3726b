<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="likepagelist.aspx.cs" Inherits="admin_other_likepagelist" %>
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
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> 类似页 <a href="setlikepage.aspx">添加类似页</a>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><th>Id</th><th>名称</th><th>模型</th><th>栏目</th><th>模板</th><th>地址</th><th>操作</th></tr>
<asp:Repeater ID="RepLikePage" runat="server" OnItemCommand="RepLikePage_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# GetModelName(Eval("ModelId").ToString()) %></td><td><%# GetColumnName(Eval("ColId").ToString()) %></td><td><%# Eval("Template") %></td>
<td><a href="../../LikePage.aspx?Id=<%# Eval("Id") %>" target="_blank">LikePage.aspx?Id=<%# Eval("Id") %></a></td>
<td><a href="setlikepage.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkCopy" runat="server" CommandName="Copy" CommandArgument='<%# Eval("Id") %>' Text="复制" /> <asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</ContentTemplate></asp:UpdatePanel>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
