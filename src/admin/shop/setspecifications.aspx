<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setspecifications.aspx.cs" Inherits="admin_shop_setspecifications" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="specificationslist.aspx">商品规格</a> &gt;&gt; 设置商品规格
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>显示方式：</td><td><asp:RadioButtonList ID="radShowType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">文字</asp:ListItem><asp:ListItem Value="2">图片</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td>规格值：</td><td><asp:TextBox ID="txtContent" runat="server" /> 值 <asp:TextBox ID="txtsetName" runat="server" /> 图片 <asp:TextBox ID="txtsetImage" runat="server" /> <asp:Button ID="Button2" runat="server" Text="添加规格值" OnClick="Button2_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="Id" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting" OnRowUpdating="GridView1_RowUpdating">
<Columns>
<asp:TemplateField HeaderText="值"><ItemTemplate><%# Eval("Name") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_Name" runat="server" Text='<%# Eval("Name") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="图片"><ItemTemplate><%# Eval("ShowImage") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_Image" runat="server" Text='<%# Eval("Image") %>' /></EditItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="True" ShowDeleteButton="True" />
</Columns>
</asp:GridView>
</td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
