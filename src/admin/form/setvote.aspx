<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setvote.aspx.cs" Inherits="admin_form_setvote" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>添加/修改投票</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="votelist.aspx">投票管理</a> &gt;&gt; 添加/修改投票
<table>
<tr><td>投票名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>类型：</td><td><asp:RadioButtonList ID="RadioType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">单选</asp:ListItem><asp:ListItem Value="2">多选</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>限制方案：</td><td><asp:DropDownList ID="DropVoteLimit" runat="server"><asp:ListItem Value="0">不限制</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtDes" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
</table>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowUpdating="GridView1_RowUpdating">
<Columns>
<asp:TemplateField HeaderText="投票项"><ItemTemplate><%# Eval("Title") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtTitle" runat="server" Text='<%# Eval("Title") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="样式"><ItemTemplate><%# Eval("Style") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtStyle" runat="server" Text='<%# Eval("Style") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="票数"><ItemTemplate><%# Eval("Number") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtNumber" runat="server" Text='<%# Eval("Number") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="排序"><ItemTemplate><%# Eval("OrderId") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtOrderId" runat="server" Text='<%# Eval("OrderId") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="字段1"><ItemTemplate><%# Eval("Field1") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtField1" runat="server" Text='<%# Eval("Field1") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="字段2"><ItemTemplate><%# Eval("Field2") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtField2" runat="server" Text='<%# Eval("Field2") %>' /></EditItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" ShowDeleteButton="true" />
</Columns>
</asp:GridView>
<div>投票项：<asp:TextBox ID="txtTitle" runat="server" /> 样式：<asp:TextBox ID="txtStyle" runat="server" Columns="8" /> 票数：<asp:TextBox ID="txtNumber" runat="server" Text="0" Columns="4" /> 排序：<asp:TextBox ID="txtOrderId" runat="server" Columns="4" />
字段1：<asp:TextBox ID="txtField1" runat="server" Columns="8" /> 字段2：<asp:TextBox ID="txtField2" runat="server" Columns="8" /> <asp:Button ID="Button1" runat="server" Text="添加投票项" OnClick="Button1_Click" /></div>
<asp:TextBox ID="txtContent" runat="server" style="display:none" /><asp:TextBox ID="txtoldContent" runat="server" style="display:none" />
<asp:Button ID="Button2" runat="server" Text="保存投票" OnClick="Button2_Click" />
</form>
</body>
</html>
