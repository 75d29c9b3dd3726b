<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Revert.aspx.cs" Inherits="admin_column_Revert" %>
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
<asp:Image ID="P_Go" runat="server" /> <a href="ColumnList.aspx">栏目管理</a> &gt;&gt; 栏目回收站
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><th></th><th>Id</th><th>中文名</th><th>英文名</th><th>操作</th></tr>
<asp:Repeater ID="RepColumn" runat="server" OnItemCommand="RepColumn_ItemCommand">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="LitColId" runat="server" Text='<%# Eval("ColId") %>' /></td><td><%# Eval("CnName") %></td><td><%# Eval("EnName") %></td>
<td><asp:LinkButton ID="LinkButton1" runat="server" CommandName="delete" CommandArgument='<%# Eval("ColId") %>' Text="彻底删除" OnClientClick="return confirm('确定彻底删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</ContentTemplate></asp:UpdatePanel>
<asp:Button ID="Button2" runat="server" Text="还原选中栏目" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="彻底删除选中栏目" OnClick="Button1_Click" OnClientClick="return confirm('确定彻底删除吗?')" />
</form>
</body>
</html>
