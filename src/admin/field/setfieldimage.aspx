<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setfieldimage.aspx.cs" Inherits="admin_field_setfieldimage" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 字段图片
<table>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>宽度</td><td><asp:TextBox ID="txtWidth" runat="server" Text="60" /></td></tr>
<tr><td>高度</td><td><asp:TextBox ID="txtHeight" runat="server" Text="20" /></td></tr>
<tr><td>背景颜色</td><td><asp:TextBox ID="txtBgColor" runat="server" Text="#FFFFFF" /></td></tr>
<tr><td>字体</td><td><asp:DropDownList ID="dropFontName" runat="server"></asp:DropDownList></td></tr>
<tr><td>随机颜色</td><td><asp:RadioButtonList ID="radioRandomColor" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="divFontColor" runat="server"><td>字体颜色</td><td><asp:TextBox ID="txtFontColor" runat="server" Text="#000000" /></td></tr>
<tr><td>粗体</td><td><asp:RadioButtonList ID="IsBold" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>字体大小</td><td><asp:TextBox ID="txtFontSize" runat="server" Text="12" /></td></tr>
<tr><td>文字起点</td><td><asp:RadioButtonList ID="radioFontXY" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">0</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>干扰线</td><td><asp:RadioButtonList ID="RadioPen" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="divPenNum" runat="server"><td>干扰线条数</td><td><asp:DropDownList ID="dropPenNum" runat="server"></asp:DropDownList></td></tr>
<tr><td>边框</td><td><asp:RadioButtonList ID="radioBorder" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="divBorder" runat="server"><td>边框颜色</td><td><asp:TextBox ID="txtBorderColor" runat="server" Text="#000000" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
