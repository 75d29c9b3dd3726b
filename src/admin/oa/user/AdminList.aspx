<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminList.aspx.cs" Inherits="admin_oa_user_AdminList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
<script type="text/javascript">
function SelTitle(v) { ObriLin_$('DropDepartment').style.display = v == 'DepartmentId' ? '' : 'none'; ObriLin_$('DropPost').style.display = v == 'PostId' ? '' : 'none'; ObriLin_$('txtKeyword').style.display = v == 'DepartmentId' || v == 'PostId' ? 'none' : ''; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 职员列表
<div><asp:DropDownList ID="DropTitle" runat="server" onchange="SelTitle(this.value)"><asp:ListItem Value="TrueName">姓名</asp:ListItem><asp:ListItem Value="UserName">用户名</asp:ListItem><asp:ListItem Value="Number">工号</asp:ListItem><asp:ListItem Value="DepartmentId">部门</asp:ListItem><asp:ListItem Value="PostId">岗位</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtKeyword" runat="server" /><asp:DropDownList ID="DropDepartment" runat="server" style="display:none" /><asp:DropDownList ID="DropPost" runat="server" style="display:none" />
<asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></div>
<table>
<tr><th>Id</th><th>用户名</th><th>姓名</th><th>部门</th><th>岗位</th><th>性别</th><th>工号</th><th>电子邮件</th></tr>
<asp:Repeater ID="RepAdminList" runat="server">
<ItemTemplate><tr><td><%# Eval("AdminId") %></td><td><%# Eval("UserName") %></td><td><%# Eval("TrueName") %></td><td><%# Eval("Department") %></td><td><%# Eval("Post") %></td><td><%# Eval("Sex") %></td><td><%# Eval("Number") %></td><td><%# Eval("Email") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</form>
</body>
</html>
