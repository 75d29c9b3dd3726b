<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InsertWeb.aspx.cs" Inherits="admin_model_InsertWeb" %>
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
<asp:Image ID="P_Go" runat="server" /> 录入界面 <a href="SetInsertWeb.aspx">添加录入界面</a>
<table>
<tr><th></th><th>Id</th><th>名称</th><th>模型</th><th>用于</th><th>操作</th></tr>
<asp:Repeater ID="RepInsertWeb" runat="server" OnItemCommand="RepInsertWeb_ItemCommand" OnItemDataBound="RepInsertWeb_ItemDataBound">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Id") %>' /></td>
<td><%# Eval("Alias") %></td><td><%# Eval("ModelName") %></td><td><%# GetUse(Eval("IsUse").ToString()) %></td>
<td><a href="SetInsertWeb.aspx?Id=<%# Eval("Id") %>">修改</a> <%# GetBrowseUrl(Eval("TableName").ToString(), Eval("Id").ToString(), Eval("IsSystem").ToString(), Eval("IsUse").ToString()) %>
<asp:Literal ID="LitAspxcs" runat="server" />
<asp:LinkButton ID="LinkButton2" runat="server" CommandName="Create" CommandArgument='<%# Eval("Id") %>' Text="生成" />
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' Text="移除" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
<asp:Button ID="Button1" runat="server" Text="生成选中的录入界面" OnClick="Button1_Click" />
</form>
</body>
</html>
