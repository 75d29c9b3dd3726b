<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateExam.aspx.cs" Inherits="admin_create_CreateExam" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 生成考试系统页面
<table>
<tr><td>试卷分类：</td><td><asp:ListBox ID="ColumnList" runat="server" SelectionMode="Multiple" Rows="10" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="生成选中分类" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="生成所有分类" OnClick="Button2_Click" /> <asp:Button ID="Button3" runat="server" Text="生成考试系统首页" OnClick="Button3_Click" /></td></tr>
</table>
</form>
</body>
</html>
