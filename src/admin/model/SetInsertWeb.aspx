<%@ Page ValidateRequest="false" Language="C#" AutoEventWireup="true" CodeBehind="SetInsertWeb.aspx.cs" Inherits="admin_model_SetInsertWeb" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 录入界面 <a href="InsertWeb.aspx">返回列表</a>
<table>
<tr><td>模型</td><td><asp:DropDownList ID="dropModelName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dropModelName_SelectedIndexChanged"><asp:ListItem Value="0">请选择模型</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>别名</td><td><asp:TextBox ID="txtAlias" runat="server" /></td></tr>
<tr><td>用于</td><td><asp:RadioButtonList ID="IsUse" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">管理员后台</asp:ListItem><asp:ListItem Value="2">用户后台</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>默认界面</td><td><asp:RadioButtonList ID="IsDefault" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>启用</td><td><asp:CheckBoxList ID="IsEnabled" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">启用</asp:ListItem></asp:CheckBoxList> <asp:CheckBox ID="IsGuest" runat="server" Text="游客可投稿" /></td></tr>
<tr><td>自定义 Aspx.cs</td><td><asp:RadioButtonList ID="RadAspxcs" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>模板</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>字段</td><td><asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" RepeatColumns="8"><ItemTemplate><a href="javascript:" onclick="ObriLin_InsertText('&lt;tr&gt;&lt;td class=&quot;bqleft&quot;&gt;<%# Eval("Alias") %>：&lt;/td&gt;&lt;td class=&quot;bqright&quot;&gt;{D_F_<%# Eval("Name") %>}&lt;/td&gt;&lt;/tr&gt;\n')"><%# Eval("Alias") %></a></ItemTemplate></asp:DataList></td></tr>
<tr><td>界面代码</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /></td></tr>
</table>
<asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" /> <asp:Button ID="Button8" runat="server" Text="保存并生成" OnClick="Button5_Click" />
</form>
</body>
</html>
