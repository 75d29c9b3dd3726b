<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InfoModelList.aspx.cs" Inherits="admin_model_InfoModelList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>内容模型</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 内容模型 <a href="SetInfoModel.aspx">添加内容模型</a> <a href="Import.aspx">导入模型</a>
<table>
<tr><th></th><th>Id</th><th>模型名称</th><th>英文名称</th><th>表名</th><th>操作</th></tr>
<asp:Repeater ID="RepInfoModel" runat="server" OnItemCommand="RepInfoModel_Delete">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="LitModelId" runat="server" Text='<%# Eval("ModelId") %>' /></td>
<td><%# Eval("ModelName") %></td><td><%# Eval("ModelEnName") %></td><td><%# Eval("TableName") %></td>
<td><a href="SetInfoModel.aspx?ModelId=<%# Eval("ModelId") %>">修改</a> <a href="../field/FieldList.aspx?TableName=<%# Eval("TableName") %>">字段</a>
<a href="CopyModel.aspx?ModelId=<%# Eval("ModelId") %>">复制</a> <a href="InsertWeb.aspx?TableName=<%# Eval("TableName") %>">录入界面</a>
<asp:LinkButton ID="lnkExport" runat="server" CommandName="export" CommandArgument='<%# Eval("ModelId") %>' Text="导出" />
<asp:LinkButton ID="lnkAshx" runat="server" CommandName="ashx" CommandArgument='<%# Eval("ModelId") %>' Text="生成ashx" />
<asp:LinkButton ID="lnkFormat" runat="server" CommandName="format" CommandArgument='<%# Eval("ModelId") %>' Text="格式化" OnClientClick="return confirm('格式化将清空该模型的全部信息，确定吗?')" />
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("ModelId") %>' Text="删除" OnClientClick="return confirm('确定删除该模型和它的全部信息吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="选中模型生成静态页" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="选中模型不生成静态页" OnClick="Button1_Click" />
</form>
</body>
</html>
