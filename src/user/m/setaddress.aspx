<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setaddress.aspx.cs" Inherits="user_m_setaddress" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>收货地址</title>
<meta name="viewport" content="width=device-width, initial-scale=1" />
</head>
<body>
<form id="form1" runat="server">
<p>收货人：<asp:TextBox ID="txtName" runat="server" /></p>
<p>电话：<asp:TextBox ID="txtTel" runat="server" /></p>
<p>地区：<asp:DropDownList ID="DropProvince" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropProvince_SelectedIndexChanged"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="DropCity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropCity_SelectedIndexChanged"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="DropArea" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></p>
<p>地址：<asp:TextBox ID="txtAddress" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
