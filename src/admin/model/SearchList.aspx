<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SearchList.aspx.cs" Inherits="admin_model_SearchList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 模型搜索 <a href="Search.aspx">添加搜索</a>
<table>
<tr><th></th><th>Id</th><th>名称</th><th>模型</th><th>布局</th><th>文件</th><th>操作</th></tr>
<asp:Repeater ID="RepSearch" runat="server" OnItemCommand="RepSearch_Delete" OnItemDataBound="RepSearch_ItemDataBound">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Id") %>' /></td>
<td><%# Eval("Name") %></td><td><%# Eval("ModelName") %></td><td><%# GetLayout(Eval("Layout").ToString()) %></td><td><%# Eval("FilePath") %><%# Eval("FileName") %></td>
<td><a href="Search.aspx?Id=<%# Eval("Id") %>">修改</a> <a href="SearchHtml.aspx?Id=<%# Eval("Id") %>">调用代码</a> <asp:Literal ID="LitAspxcs" runat="server" />
<asp:LinkButton ID="lnkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("Id") %>' Text="生成" />
<asp:LinkButton ID="lnkCopy" runat="server" CommandName="copy" CommandArgument='<%# Eval("Id") %>' Text="复制" />
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('确定删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="生成选中的查询" OnClick="Button1_Click" />
</form>
</body>
</html>
