<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetGrade.aspx.cs" Inherits="admin_user_SetGrade" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>积分等级</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> <a href="GradeList.aspx">积分等级</a> &gt; 添加/修改积分等级
<table>
<tr><td>名称</td><td><asp:TextBox ID="txtGradeName" runat="server" /></td></tr>
<tr><td>启用</td><td><asp:RadioButtonList ID="IsEnabled" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>各级</td><td>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:TextBox ID="txtContent" runat="server" Width="500" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" OnRowEditing="GridView1_RowEditing" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowUpdating="GridView1_RowUpdating" OnRowDeleting="GridView1_RowDeleting">
<Columns>
<asp:TemplateField HeaderText="等级名称"><ItemTemplate><%# Eval("Name") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_Name" runat="server" Text='<%# Eval("Name") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="图片"><ItemTemplate><%# Eval("Image") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_Image" runat="server" Text='<%# Eval("Image") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="排序"><ItemTemplate><%# Eval("OrderId") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_OrderId" runat="server" Text='<%# Eval("OrderId") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="所需积分"><ItemTemplate><%# Eval("Integral") %></ItemTemplate><EditItemTemplate><asp:TextBox ID="txt_Integral" runat="server" Text='<%# Eval("Integral") %>' /></EditItemTemplate></asp:TemplateField>
<asp:CommandField ShowEditButton="true" ShowDeleteButton="true" />
</Columns>
</asp:GridView>
等级名称 <asp:TextBox ID="txtName" runat="server" /> 图片 <asp:TextBox ID="txtImage" runat="server" /> 排序 <asp:TextBox ID="txtOrderId" runat="server" /> 所需积分 <asp:TextBox ID="txtIntegral" runat="server" />
<asp:Button ID="Button1" runat="server" Text="添加等级" OnClick="Button1_Click" /> <asp:Literal ID="Literal2" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtDes" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
</form>
</body>
</html>
