<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BatchMoveColumn.aspx.cs" Inherits="admin_column_BatchMoveColumn" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="ColumnList.aspx">栏目管理</a> &gt;&gt; 批量移动栏目
<table><tr><th>要移动的栏目（可多选）</th><th>移到</th></tr>
<tr><td><asp:ListBox ID="ListBox1" runat="server" SelectionMode="Multiple" Rows="15" /></td>
<td><asp:ListBox ID="ListBox2" runat="server" Rows="15"><asp:ListItem Value="0">顶级栏目</asp:ListItem></asp:ListBox></td></tr></table>
<asp:Button ID="Button1" runat="server" Text="移动" OnClick="Button1_Click" />
</form>
</body>
</html>
