<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="siteshop.aspx.cs" Inherits="admin_site_SiteShop" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>BuyAddNumber</td><td><asp:RadioButtonList ID="BuyAddNumber" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">累加</asp:ListItem><asp:ListItem Value="0">不累加</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>BuyOperation</td><td><asp:RadioButtonList ID="BuyOperation" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">放入购物车</asp:ListItem><asp:ListItem Value="2">直接结算</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>DropCity</td><td><asp:DropDownList ID="DropCity" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropProvince</td><td><asp:DropDownList ID="DropProvince" runat="server" OnSelectedIndexChanged="DropProvince_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td></tr>
<tr><td>IsGuestBuy</td><td><asp:RadioButtonList ID="IsGuestBuy" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsPicture</td><td><asp:RadioButtonList ID="IsPicture" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsWeight</td><td><asp:RadioButtonList ID="IsWeight" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>PictureHeight</td><td><asp:TextBox ID="PictureHeight" runat="server" /></td></tr>
<tr><td>PictureWidth</td><td><asp:TextBox ID="PictureWidth" runat="server" /></td></tr>
<tr><td>RadioJieSuan</td><td><asp:RadioButtonList ID="RadioJieSuan" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">使用现金结算</asp:ListItem><asp:ListItem Value="2">使用积分结算</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>TaxRateType</td><td><asp:RadioButtonList ID="TaxRateType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不含税</asp:ListItem><asp:ListItem Value="1">含税</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radkucun</td><td><asp:RadioButtonList ID="radkucun" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不检查库存</asp:ListItem><asp:ListItem Value="1">检查库存</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtCartSaveDate</td><td><asp:TextBox ID="txtCartSaveDate" runat="server" /></td></tr>
<tr><td>txtCartTemplate</td><td><asp:TextBox ID="txtCartTemplate" runat="server" /></td></tr>
<tr><td>txtCheckOutTemplate</td><td><asp:TextBox ID="txtCheckOutTemplate" runat="server" /></td></tr>
<tr><td>txtOnlinePayPrefixNum</td><td><asp:TextBox ID="txtOnlinePayPrefixNum" runat="server" /></td></tr>
<tr><td>txtOrderPrefixNum</td><td><asp:TextBox ID="txtOrderPrefixNum" runat="server" /></td></tr>
<tr><td>txtSuccessTemplate</td><td><asp:TextBox ID="txtSuccessTemplate" runat="server" /></td></tr>
<tr><td>txtTaxRate</td><td><asp:TextBox ID="txtTaxRate" runat="server" /></td></tr>
<tr><td>txtWuLiuKey</td><td><asp:TextBox ID="txtWuLiuKey" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
