<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DictionaryList.aspx.cs" Inherits="admin_other_DictionaryList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="DictionaryList.aspx">数据字典</a><asp:Literal ID="Literal1" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="Id" OnRowEditing="GridView1_RowEditing" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowUpdating="GridView1_RowUpdating" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:BoundField DataField="Id" HeaderText="Id" ReadOnly="True" />
<asp:TemplateField HeaderText="Text"><ItemTemplate><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Text") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Text") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Value"><ItemTemplate><%# Eval("Value") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("Value") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="排序"><ItemTemplate><%# Eval("OrderId") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("OrderId") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="导出"><ItemTemplate><asp:LinkButton ID="lnkExport" runat="server" CommandName="DaoChu" CommandArgument='<%# Eval("Id") %>' Text="导出Excel" /></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="True" HeaderText="修改" EditText="修改" UpdateText="更新" CancelText="取消" />
<asp:CommandField ShowDeleteButton="True" HeaderText="删除" DeleteText="删除" />
</Columns>
</asp:GridView>
<table>
<tr><td>Text：</td><td><asp:TextBox ID="txtText" runat="server" /></td></tr>
<tr><td>Value：</td><td><asp:TextBox ID="txtValue" runat="server" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></td></tr>
<tr><td>多行添加：</td><td><asp:TextBox ID="txtMultLineName" runat="server" TextMode="MultiLine" Rows="6" /> 每行一项，“文字”或“文字|值”<br /><asp:Button ID="Button2" runat="server" Text="多行添加" OnClick="Button2_Click" /></td></tr>
<tr><td>导入字典：</td><td>名称 <asp:TextBox ID="txtImportName" runat="server" /><br /><asp:TextBox ID="txtDicTemplate" runat="server" TextMode="MultiLine" Rows="8" /> 每行一项（“文字”或“文字|值”），缩进多于上一行的为其下级<br /><asp:Button ID="Button5" runat="server" Text="导入" OnClick="Button5_Click" /></td></tr>
</table>
</form>
</body>
</html>
