<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Table.aspx.cs" Inherits="admin_common_Table" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 插入表格
<table>
<tr><td>行数×列数</td><td><asp:TextBox ID="txtRow" runat="server" Text="2" /> × <asp:TextBox ID="txtCol" runat="server" Text="2" /></td></tr>
<tr><td>宽度</td><td><asp:TextBox ID="txtWidth" runat="server" Text="100" /><asp:DropDownList ID="dropWidth" runat="server"><asp:ListItem Value="px">px</asp:ListItem><asp:ListItem Value="%">%</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>高度</td><td><asp:TextBox ID="txtHeight" runat="server" /><asp:DropDownList ID="dropHeight" runat="server"><asp:ListItem Value="px">px</asp:ListItem><asp:ListItem Value="%">%</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>边框 / 边距 / 间距</td><td><asp:TextBox ID="txtBorder" runat="server" Text="0" /><asp:TextBox ID="txtcellpadding" runat="server" Text="0" /><asp:TextBox ID="txtcellspacing" runat="server" Text="0" /></td></tr>
<tr><td>对齐</td><td><asp:DropDownList ID="dropalign" runat="server"><asp:ListItem Value="0">默认</asp:ListItem><asp:ListItem Value="left">左</asp:ListItem><asp:ListItem Value="center">中</asp:ListItem><asp:ListItem Value="right">右</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>背景图 / 背景色 / 边框色</td><td><asp:TextBox ID="txtbackground" runat="server" /><asp:TextBox ID="txtbgColor" runat="server" /><asp:TextBox ID="txtBorderColor" runat="server" /></td></tr>
<tr><td>class / style</td><td><asp:TextBox ID="txtCss" runat="server" /><asp:TextBox ID="txtStyle" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
