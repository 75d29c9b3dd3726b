<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetGuige.aspx.cs" Inherits="admin_shop_SetGuige" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 设置规格
<table>
<tr><td>规格值：</td><td><asp:TextBox ID="txtContent" runat="server" /> 值 <asp:TextBox ID="txtName" runat="server" /> 颜色 <asp:TextBox ID="txtColor" runat="server" /> 排序 <asp:TextBox ID="txtOrderId" runat="server" /> 积分 <asp:TextBox ID="txtIntegral" runat="server" Text="0" /> <asp:Button ID="Button2" runat="server" Text="添加" OnClick="Button2_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="Id" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting" OnRowUpdating="GridView1_RowUpdating">
<Columns>
<asp:TemplateField HeaderText="值"><ItemTemplate><%# Eval("Name") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_Name" runat="server" Text='<%# Eval("Name") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="图片"><ItemTemplate><%# Eval("Image") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_Image" runat="server" Text='<%# Eval("Image") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="排序"><ItemTemplate><%# Eval("OrderId") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_OrderId" runat="server" Text='<%# Eval("OrderId") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="积分"><ItemTemplate><%# Eval("Integral") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_Integral" runat="server" Text='<%# Eval("Integral") %>' /></EditItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="True" ShowDeleteButton="True" />
</Columns>
</asp:GridView>
</td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
