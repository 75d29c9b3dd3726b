<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="shopCart.ascx.cs" Inherits="user_shop_shopCart" %>
<table>
<tr><td>LitTotalPrice</td><td><asp:Literal ID="LitTotalPrice" runat="server" /></td></tr>
<tr><td>RepCart</td><td><asp:Repeater ID="RepCart" runat="server" OnItemDataBound="RepCart_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
<tr><td>txtTatalNumber</td><td><asp:TextBox ID="txtTatalNumber" runat="server" /></td></tr>
</table>
