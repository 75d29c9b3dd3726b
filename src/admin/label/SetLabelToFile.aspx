<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetLabelToFile.aspx.cs" Inherits="admin_label_SetLabelToFile" %>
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
<tr><td>扩展名：</td><td><asp:DropDownList ID="ExpandName" runat="server"></asp:DropDownList></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>编码：</td><td><asp:RadioButtonList ID="RadEncoding" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="utf-8" Selected="True">UTF-8</asp:ListItem><asp:ListItem Value="gb2312">GB2312</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>文件名：</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
<tr><td>文件路径：</td><td><asp:TextBox ID="txtFilePath" runat="server" /></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Submit" runat="server" Text="保存" OnClick="Submit_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Create" runat="server" Text="保存并生成" OnClick="Submit_Click" /></td></tr>
</table>
</form>
</body>
</html>
