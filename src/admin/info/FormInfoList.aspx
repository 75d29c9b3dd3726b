<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormInfoList.aspx.cs" Inherits="admin_info_FormInfoList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>表单内容页</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 表单内容页 <a href="FormInfo.aspx">添加</a>
<asp:Repeater ID="RepTableInfo" runat="server" OnItemCommand="RepTableInfo_Delete">
<HeaderTemplate><table id="FormInfoTable"><tr><td>编号</td><td>名称</td><td>表</td><td>模板</td><td>目录</td><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("TableName") %></td><td><%# Eval("Template") %></td><td><%# Eval("Folder") %></td><td><a href="FormInfo.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
