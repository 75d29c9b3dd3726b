<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ImportLabel.aspx.cs" Inherits="admin_label_ImportLabel" %>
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
<tr><td>AccHelper</td><td><asp:Panel ID="AccHelper" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RadLabel</td><td><asp:RadioButtonList ID="RadLabel" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">覆盖</asp:ListItem><asp:ListItem Value="0">跳过</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioButtonList3</td><td><asp:RadioButtonList ID="RadioButtonList3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="2" Selected="True">追加导入</asp:ListItem><asp:ListItem Value="1">清空后导入</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioLableClass</td><td><asp:RadioButtonList ID="RadioLableClass" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">导入</asp:ListItem><asp:ListItem Value="0">不导入</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioStyle</td><td><asp:RadioButtonList ID="RadioStyle" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">导入</asp:ListItem><asp:ListItem Value="0">不导入</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioStyleClass</td><td><asp:RadioButtonList ID="RadioStyleClass" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">导入</asp:ListItem><asp:ListItem Value="0">不导入</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="导入" OnClick="Button2_Click" /></td></tr>
</table>
</form>
</body>
</html>
