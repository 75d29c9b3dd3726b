<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setdepartment.aspx.cs" Inherits="ObriLin.oa.admin_oa_setdepartment" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="departmentList.aspx">部门管理</a> &gt;&gt; 设置部门
<table>
<tr><td>上级部门：</td><td><asp:DropDownList ID="DropParentId" runat="server"><asp:ListItem Value="0">顶级部门</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>部门名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>部门编号：</td><td><asp:TextBox ID="txtNumber" runat="server" /></td></tr>
<tr><td>负责人：</td><td><asp:TextBox ID="txtManager" runat="server" /></td></tr>
<tr><td>部门职责：</td><td><asp:TextBox ID="txtDuty" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
