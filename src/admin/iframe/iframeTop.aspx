<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframeTop.aspx.cs" Inherits="admin_iframe_iframeTop" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div id="iframeTop" runat="server"><asp:Image ID="P_Go" runat="server" /> <a href="ProgramList.aspx">后台布局方案</a> &gt;&gt; </div>
<asp:Literal ID="Literal1" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Id"
    OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting"
    OnRowUpdating="GridView1_RowUpdating" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
<Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="导航名称">
        <ItemTemplate><asp:Literal ID="LitId" runat="server" Text='<%# Eval("Id") %>' Visible="false" /><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Name") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="图标">
        <ItemTemplate><%# Eval("Fa") %></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="txtFa" runat="server" Text='<%# Eval("Fa") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="排序">
        <ItemTemplate><%# Eval("OrderId") %></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("OrderId") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="Aspx.cs">
        <ItemTemplate><%# getAspxcs(Eval("Aspxcs").ToString()) %></ItemTemplate>
        <EditItemTemplate><asp:RadioButtonList ID="RadAspxcs" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Eval("Aspxcs").ToString() %>'><asp:ListItem Value="0">系统默认</asp:ListItem><asp:ListItem Value="1">手动输入</asp:ListItem></asp:RadioButtonList></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField><ItemTemplate><asp:Literal ID="LitAspxcs" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="生成"><ItemTemplate><asp:LinkButton ID="LnkLeft" runat="server" CommandName="left" CommandArgument='<%# Eval("Id") %>' Text="生成左侧导航" /></ItemTemplate></asp:TemplateField>
    <asp:CommandField ShowEditButton="true" EditText="修改" UpdateText="保存" CancelText="取消" />
    <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
<asp:Button ID="Button2" runat="server" Text="生成选中的左侧导航" OnClick="Button2_Click" />
<ul><asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><li><%# Eval("Name") %></li></ItemTemplate></asp:Repeater></ul>
<table>
<tr><td>导航名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>图标：</td><td><asp:TextBox ID="txtfa" runat="server" /> <a href="fashionicon.aspx?ControlId=txtfa" target="_blank">选择</a></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" /></td></tr>
<tr><td>Aspx.cs：</td><td><asp:RadioButtonList ID="RadAspxcs" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">系统默认</asp:ListItem><asp:ListItem Value="1">手动输入</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加导航" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
