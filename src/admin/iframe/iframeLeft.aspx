<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframeLeft.aspx.cs" Inherits="admin_iframe_iframeLeft" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div id="iframeLeft2" runat="server"><asp:Image ID="P_Go" runat="server" /> <a href="ProgramList.aspx">后台布局方案</a> &gt;&gt; <asp:Literal ID="Literal1" runat="server" /></div>
<div id="iframeLeft" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Id"
    OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting"
    OnRowUpdating="GridView1_RowUpdating" OnRowDataBound="GridView1_RowDataBound">
<Columns>
    <asp:BoundField DataField="Id" HeaderText="Id" ReadOnly="true" />
    <asp:TemplateField HeaderText="选项卡名称">
        <ItemTemplate><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Name") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="图标">
        <ItemTemplate><%# Eval("Fa") %></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="txtFa" runat="server" Text='<%# Eval("Fa") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="显示">
        <ItemTemplate><%# ShowType(Eval("ShowType").ToString()) %></ItemTemplate>
        <EditItemTemplate><asp:RadioButtonList ID="RadioShowType" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Eval("ShowType").ToString() %>'><asp:ListItem Value="0">折叠</asp:ListItem><asp:ListItem Value="1">展开</asp:ListItem></asp:RadioButtonList></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="排序">
        <ItemTemplate><%# Eval("OrderId") %></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("OrderId") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="功能链接"><ItemTemplate><%# GetUrl(Eval("Id").ToString()) %></ItemTemplate></asp:TemplateField>
    <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
    <asp:CommandField ShowEditButton="true" EditText="修改" UpdateText="保存" CancelText="取消" />
</Columns>
</asp:GridView>
<ul><asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><li><%# Eval("Name") %></li></ItemTemplate></asp:Repeater></ul>
<table>
<tr><td>选项卡名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" /></td></tr>
<tr><td>显示：</td><td><asp:RadioButtonList ID="RadioShowType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">折叠</asp:ListItem><asp:ListItem Value="1" Selected="True">展开</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加选项卡" OnClick="Button1_Click" /></td></tr>
</table>
</div>
</form>
</body>
</html>
