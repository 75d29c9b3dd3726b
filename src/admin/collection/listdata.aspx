<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="listdata.aspx.cs" Inherits="admin_Collection_listdata" %>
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
<table>
<tr><td></td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>当前位置</td><td><asp:Literal ID="LitStyleClass" runat="server" /></td></tr>
<tr><td>分类</td><td><asp:Repeater ID="RepCollectionClass" runat="server" OnItemCommand="RepCollectionClass_ItemCommand"><ItemTemplate><span><a href="?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a> <a href="../collection/collectionclass.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="DelClass" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /></span> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>项目</td><td><table><tr><th>编号</th><th>项目名称</th><th>模型</th><th>列表地址</th><th>操作</th></tr>
<asp:Repeater ID="RepCollectionItem" runat="server" OnItemCommand="RepCollectionItem_Delete"><ItemTemplate><tr><td><%# Eval("ItemId") %></td><td><%# Server.HtmlEncode(Eval("Name").ToString()) %></td><td><%# Eval("ModelName") %></td><td><%# Server.HtmlEncode(Eval("Url").ToString()) %></td>
<td><a href="../collection/setlistdata.aspx?ItemId=<%# Eval("ItemId") %>">项目设置</a> <a href="../collection/setlistdata2.aspx?ItemId=<%# Eval("ItemId") %>">列表</a> <a href="setlistdata3.aspx?ItemId=<%# Eval("ItemId") %>">字段</a> <%# GetIsCollection(Eval("ItemId").ToString()) == "1" ? "<a href=\"../collection/collectionlistdata.aspx?ItemId=" + Eval("ItemId") + "\">开始采集</a>" : "" %>
<asp:LinkButton ID="Copy" runat="server" CommandName="copy" CommandArgument='<%# Eval("ItemId") %>' Text="复制" /> <asp:LinkButton ID="Del" runat="server" CommandName="delete" CommandArgument='<%# Eval("ItemId") %>' Text="删除" OnClientClick="return confirm('确定删除？');" /></td></tr></ItemTemplate></asp:Repeater></table></td></tr>
<tr><td></td><td><webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" /></td></tr>
</table>
</form>
</body>
</html>
