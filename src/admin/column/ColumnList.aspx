<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ColumnList.aspx.cs" Inherits="admin_column_ColumnList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="ColumnList.aspx">栏目管理</a><asp:Literal ID="LitColumn" runat="server" />
 <a href="SetColumn.aspx">添加栏目</a> <a href="Revert.aspx">栏目回收站</a>
<table>
<tr><th></th><th>Id</th><th>中文名</th><th>英文名</th><th>内容</th><th>操作</th></tr>
<asp:Repeater ID="RepColumn" runat="server" OnItemCommand="RepColumn_ItemCommand" OnItemDataBound="RepColumn_ItemDataBound">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="LitColId" runat="server" Text='<%# Eval("ColId") %>' /></td>
<td><a href="ColumnList.aspx?ParentId=<%# Eval("ColId") %>"><%# Eval("CnName") %></a></td><td><%# Eval("EnName") %></td>
<td><%# GetColumnInfoList(Container.ItemIndex.ToString(), Eval("ColId").ToString(), Eval("AdminAddData").ToString()) %></td>
<td><a href="SetColumn.aspx?ColId=<%# Eval("ColId") %>">修改</a> <a href="SetColumn.aspx?ParentId=<%# Eval("ColId") %>">添加子栏目</a>
 <asp:HyperLink ID="HyperLink1" runat="server" Text="扩展字段" /> <asp:LinkButton ID="LinkButton1" runat="server" CommandName="create" CommandArgument='<%# Eval("ColId") %>' Text="生成录入界面" />
 <asp:LinkButton ID="LinkButton2" runat="server" CommandName="delete" CommandArgument='<%# Eval("ColId") %>' Text="删除" OnClientClick="return confirm('确定把该栏目及其下级栏目移到回收站吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button2" runat="server" Text="移到回收站" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="彻底删除" OnClick="Button1_Click" OnClientClick="return confirm('确定彻底删除选中栏目及其下级栏目吗?')" />
<asp:Button ID="Button3" runat="server" Text="生成选中栏目的录入界面" OnClick="Button3_Click" />
</form>
</body>
</html>
