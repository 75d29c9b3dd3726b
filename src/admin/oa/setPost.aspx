<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setPost.aspx.cs" Inherits="admin_oa_setPost" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="postlist.aspx">岗位管理</a> &gt;&gt; 设置岗位
<table>
<tr><td>岗位名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
