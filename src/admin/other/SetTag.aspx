<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetTag.aspx.cs" Inherits="admin_other_SetTag" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="TagList.aspx">关键字</a> &gt;&gt; 设置关键字
<table>
<tr><td>关键字：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>点击数：</td><td><asp:TextBox ID="txtHits" runat="server" Text="0" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
