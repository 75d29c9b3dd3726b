<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userlist.aspx.cs" Inherits="admin_kf_userlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link rel="stylesheet" type="text/css" href="../css/skin/<%= D.Common.Function.GetCssName() %>/css.css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<img src="../images/p_go.gif" alt="" /> 客服人员 <a href="setuser.aspx">添加客服人员</a>
<table>
<tr><th>Id</th><th>登录名</th><th>显示名称</th><th>工号</th><th>真实姓名</th><th>电话</th><th>邮箱</th><th>操作</th></tr>
<asp:Repeater ID="RepUser" runat="server" DataSourceID="UserData">
<ItemTemplate><tr><td><%# Eval("UserId") %></td><td><%# Eval("UserName") %></td><td><%# Eval("Name") %></td><td><%# Eval("Number") %></td><td><%# Eval("TrueName") %></td><td><%# Eval("Tel") %></td><td><%# Eval("Email") %></td>
<td><a href="setuser.aspx?UserId=<%# Eval("UserId") %>">修改</a></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:ObjectDataSource ID="UserData" runat="server" TypeName="D.BLL.B_KF_User" SelectMethod="GetAll" />
</form>
</body>
</html>
