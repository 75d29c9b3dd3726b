<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setaddress.aspx.cs" Inherits="user_m_setaddress" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>DropArea</td><td><asp:DropDownList ID="DropArea" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropCity</td><td><asp:DropDownList ID="DropCity" runat="server" OnSelectedIndexChanged="DropCity_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td></tr>
<tr><td>DropProvince</td><td><asp:DropDownList ID="DropProvince" runat="server" OnSelectedIndexChanged="DropProvince_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td></tr>
<tr><td>txtAddress</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
<tr><td>txtName</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>txtTel</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
