<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setservice.aspx.cs" Inherits="admin_other_setService" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 客服中心设置
<table>
<tr><td>客服样式：</td><td><asp:DropDownList ID="DropName" runat="server"><asp:ListItem Value="1">样式一</asp:ListItem><asp:ListItem Value="2">样式二</asp:ListItem><asp:ListItem Value="3">样式三</asp:ListItem></asp:DropDownList>
 <asp:TextBox ID="TextBox1" runat="server" style="display:none" /> <asp:Image ID="Image1" runat="server" /></td></tr>
<tr><td>QQ一：</td><td><asp:TextBox ID="txtqqyi" runat="server" /> 称呼 <asp:TextBox ID="txtqqyiname" runat="server" /></td></tr>
<tr><td>QQ二：</td><td><asp:TextBox ID="txtqqer" runat="server" /> 称呼 <asp:TextBox ID="txtqqername" runat="server" /></td></tr>
<tr><td>QQ三：</td><td><asp:TextBox ID="txtqqsan" runat="server" /> 称呼 <asp:TextBox ID="txtqqsanname" runat="server" /></td></tr>
<tr><td>QQ四：</td><td><asp:TextBox ID="txtqqsi" runat="server" /> 称呼 <asp:TextBox ID="txtqqsiname" runat="server" /></td></tr>
<tr><td>QQ五：</td><td><asp:TextBox ID="txtqqwu" runat="server" /> 称呼 <asp:TextBox ID="txtqqwuname" runat="server" /></td></tr>
<tr><td>QQ六：</td><td><asp:TextBox ID="txtqqliu" runat="server" /> 称呼 <asp:TextBox ID="txtqqliuname" runat="server" /></td></tr>
<tr><td>邮箱：</td><td><asp:TextBox ID="txtemail" runat="server" /> 称呼 <asp:TextBox ID="txtemailname" runat="server" /></td></tr>
<tr><td>电话：</td><td><asp:TextBox ID="txttelyi" runat="server" /> <asp:TextBox ID="txtteler" runat="server" /> <asp:TextBox ID="txttelsan" runat="server" /></td></tr>
<tr><td>传真：</td><td><asp:TextBox ID="txtfax" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
