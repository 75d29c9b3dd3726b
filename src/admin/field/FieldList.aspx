<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FieldList.aspx.cs" Inherits="admin_field_FieldList" %>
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
<asp:Image ID="P_Go" runat="server" /> 字段列表 <a href="SetField.aspx?TableName=<%= HttpUtility.UrlEncode(TableName) %>">添加字段</a>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><th></th><th>排序</th><th>字段别名</th><th>字段名</th><th>类型</th><th>操作</th></tr>
<asp:Repeater ID="RepField" runat="server" OnItemCommand="RepField_ItemCommand">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="txtFieldId" runat="server" Text='<%# Eval("FieldId") %>' style="display:none" /></td>
<td><%# Eval("OrderId") %></td><td><%# Eval("Alias") %></td><td><%# Eval("Name") %></td><td><%# Eval("FieldData") %></td>
<td><a href="SetField.aspx?TableName=<%# HttpUtility.UrlEncode(Eval("TableName").ToString()) %>&FieldId=<%# Eval("FieldId") %>">修改</a>
<a href="javascript:" onclick="WinOpenLhgDialog('设置字段值','../field/SetFieldValue.aspx?FieldId=<%# Eval("FieldId") %>',600,300)">设置值</a>
<asp:LinkButton ID="lnkUp" runat="server" CommandName="up" CommandArgument='<%# Eval("FieldId") + "," + Eval("OrderId") %>' Text="上移" />
<asp:LinkButton ID="lnkDown" runat="server" CommandName="down" CommandArgument='<%# Eval("FieldId") + "," + Eval("OrderId") %>' Text="下移" />
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("FieldId") %>' Text="删除" OnClientClick="return confirm('删除字段将删除该字段的全部数据，确定吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</ContentTemplate></asp:UpdatePanel>
<asp:Button ID="ButCopyField" runat="server" Text="复制选中字段到其他模型" OnClick="ButCopyField_Click" />
</form>
</body>
</html>
