<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selectuser.aspx.cs" Inherits="admin_exam_selectuser" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<script type="text/javascript">function Sel(name, id) { var d = (window.opener || window.parent).document, n = d.getElementById("txtPowerUser"), i = d.getElementById("txtPowerUserId"); n.value = n.value.length > 0 ? n.value + "," + name : name; i.value = i.value.length > 0 ? i.value + "," + id : id; }</script>
</head>
<body>
<form id="form1" runat="server">
选择会员
<table>
<asp:Repeater ID="RepUser" runat="server"><ItemTemplate>
<tr><td><%# Eval("UserId") %></td><td><%# Eval("UserName") %></td><td><a href="javascript:" onclick="Sel('<%# Eval("UserName") %>','<%# Eval("UserId") %>')">选择</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
