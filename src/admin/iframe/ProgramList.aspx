<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProgramList.aspx.cs" Inherits="admin_iframe_ProgramList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 后台布局方案
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Id"
    OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting"
    OnRowUpdating="GridView1_RowUpdating" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
<Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="方案名称">
        <ItemTemplate><asp:Literal ID="LitId" runat="server" Text='<%# Eval("Id") %>' Visible="false" /><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Name") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="模板">
        <ItemTemplate><%# Eval("Template") %></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="txtTemplate" runat="server" Text='<%# Eval("Template") %>' /></EditItemTemplate>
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
    <asp:TemplateField HeaderText="生成">
        <ItemTemplate>
            <asp:LinkButton ID="LnkTop" runat="server" CommandName="top" CommandArgument='<%# Eval("Id") %>' Text="生成头部导航" />
            <asp:LinkButton ID="LnkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("Id") %>' Text="生成整个方案" />
            <asp:LinkButton ID="LnkFashion" runat="server" CommandName="fashion" CommandArgument='<%# Eval("Id") %>' Text="生成风尚版" />
            <asp:LinkButton ID="LnkCopy" runat="server" CommandName="copy" CommandArgument='<%# Eval("Id") %>' Text="复制方案" />
        </ItemTemplate>
    </asp:TemplateField>
    <asp:CommandField ShowEditButton="true" EditText="修改" UpdateText="保存" CancelText="取消" />
    <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
<asp:Button ID="Button2" runat="server" Text="生成选中的整个方案" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="生成选中的头部导航" OnClick="Button3_Click" />
<table>
<tr><td>方案名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" /></td></tr>
<tr><td>Aspx.cs：</td><td><asp:RadioButtonList ID="RadAspxcs" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">系统默认</asp:ListItem><asp:ListItem Value="1">手动输入</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加方案" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
