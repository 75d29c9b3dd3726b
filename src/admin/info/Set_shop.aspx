<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/admin/Set_shop.aspx.cs" Inherits="Garvanex_aspx_admin_Set_shop" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>shop</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>DivObriLin_RealPrice</td><td><div id="DivObriLin_RealPrice" runat="server"></div></td></tr>
<tr><td>LitSpecificationsHTML</td><td><asp:Literal ID="LitSpecificationsHTML" runat="server" /></td></tr>
<tr><td>Kucun：</td><td><asp:TextBox ID="ObriLin_Kucun" runat="server" /></td></tr>
<tr><td>MarketPrice：</td><td><asp:TextBox ID="ObriLin_MarketPrice" runat="server" /></td></tr>
<tr><td>Name：</td><td><asp:TextBox ID="ObriLin_Name" runat="server" /></td></tr>
<tr><td>Picture：</td><td><asp:TextBox ID="ObriLin_Picture" runat="server" /></td></tr>
<tr><td>Picture_small：</td><td><asp:TextBox ID="ObriLin_Picture_small" runat="server" /></td></tr>
<tr><td>RealPrice1：</td><td><asp:CheckBox ID="ObriLin_RealPrice1" runat="server" /></td></tr>
<tr><td>RealPrice2：</td><td><asp:CheckBox ID="ObriLin_RealPrice2" runat="server" /></td></tr>
<tr><td>RealPrice3：</td><td><asp:CheckBox ID="ObriLin_RealPrice3" runat="server" /></td></tr>
<tr><td>RetailPrice：</td><td><asp:TextBox ID="ObriLin_RetailPrice" runat="server" /></td></tr>
<tr><td>Unit：</td><td><asp:TextBox ID="ObriLin_Unit" runat="server" /></td></tr>
<tr><td>Weight：</td><td><asp:TextBox ID="ObriLin_Weight" runat="server" /></td></tr>
<tr><td>RepObriLin_RealPrice</td><td><asp:Repeater ID="RepObriLin_RealPrice" runat="server"><ItemTemplate><%# Eval("GroupName") %>：<asp:TextBox ID="txtObriLin_RealPriceUserGroupId" runat="server" Text='<%# Eval("UserGroupId") %>' style="display:none" /><asp:TextBox ID="txtObriLin_RealPriceUserGroupRealPrice" runat="server" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>RepSpecifications</td><td><asp:Repeater ID="RepSpecifications" runat="server" OnItemDataBound="RepSpecifications_ItemDataBound"><ItemTemplate><%# Eval("Name") %>：<asp:Literal ID="LitSpecifications" runat="server" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>txtObriLin_RealPriceUserRealPrice</td><td><asp:TextBox ID="txtObriLin_RealPriceUserRealPrice" runat="server" /></td></tr>
<tr><td>txtSpecificationsContent</td><td><asp:TextBox ID="txtSpecificationsContent" runat="server" /></td></tr>
<tr><td>txtSpecificationsId</td><td><asp:TextBox ID="txtSpecificationsId" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
