<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Batchexamclass.aspx.cs" Inherits="admin_exam_Batchexamclass" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 批量添加试题分类
<table>
<tr><td>分类名称（每行一个）：</td><td><asp:TextBox ID="txtName" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>所属分类：</td><td><asp:DropDownList ID="ParentId" runat="server"><asp:ListItem Value="0">顶级分类</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>会员可添加试题：</td><td><asp:RadioButtonList ID="RadIsAdd" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
