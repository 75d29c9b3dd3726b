<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="SetLabel.aspx.cs" Inherits="admin_label_SetLabel" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>所属分类：</td><td><asp:DropDownList ID="Class" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>插入标签：</td><td><asp:Repeater ID="ModelList" runat="server"><ItemTemplate><span onmouseover="ShowDiv('<%# Eval("ModelId") %>')" onmouseout="HiddenDiv('<%# Eval("ModelId") %>')"><%# Eval("ModelName") %></span><%# GetDivList(Eval("ModelId").ToString(), Eval("ModelName").ToString()) %> </ItemTemplate></asp:Repeater> <span onmouseover="ShowDiv('FuZhu')" onmouseout="HiddenDiv('FuZhu')">专题与辅助</span><%= GetModelFuZhu("FuZhu") %> <a href="javascript:" onclick="WinOpenLhgFocusDialog('txtHtml','系统标签','SystemCommon.aspx',700,500,'')">系统标签</a></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>标签分类：</td><td><asp:DropDownList ID="dropLabelClass" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>标签类型：</td><td><asp:TextBox ID="txtTypeId" runat="server" Text="1" /></td></tr>
<tr><td></td><td><asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" /></td></tr>
</table>
</form>
</body>
</html>
