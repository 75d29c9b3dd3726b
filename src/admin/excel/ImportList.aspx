<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ImportList.aspx.cs" Inherits="admin_excel_ImportList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>Excel导入</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> Excel导入 <a href="SetImport.aspx">添加Excel导入</a>
<table>
<tr><th>Id</th><th>名称</th><th>模型</th><th>模板</th><th>工作表</th><th>导入方式</th><th>更新时间</th><th>操作</th></tr>
<asp:Repeater ID="RepExcelList" runat="server" OnItemCommand="RepExcelList_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("ModelName") %></td><td><%# Eval("Template") %></td><td><%# Eval("Sheet") %></td><td><%# ImportType(Eval("ImportType").ToString()) %></td><td><%# Eval("UpdateTime") %></td>
<td><asp:LinkButton ID="lnkImport" runat="server" CommandName="Import" CommandArgument='<%# Eval("Id") %>' Text="导入" OnClientClick="return confirm('您确定要导入吗?')" /> <a href="SetImport.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
