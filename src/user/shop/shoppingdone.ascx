<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="shoppingdone.ascx.cs" Inherits="user_shop_shoppingdone" %>
<table>
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" /></td></tr>
<tr><td>Button2</td><td><asp:Button ID="Button2" runat="server" Text="Button2" /></td></tr>
<tr><td>JiFen</td><td><asp:Panel ID="JiFen" runat="server" /></td></tr>
<tr><td>LitInfo</td><td><asp:Literal ID="LitInfo" runat="server" /></td></tr>
<tr><td>LitIntegral</td><td><asp:Literal ID="LitIntegral" runat="server" /></td></tr>
<tr><td>LitIntegralInfo</td><td><asp:Literal ID="LitIntegralInfo" runat="server" /></td></tr>
<tr><td>LitMoney</td><td><asp:Literal ID="LitMoney" runat="server" /></td></tr>
<tr><td>LitMoneyInfo</td><td><asp:Literal ID="LitMoneyInfo" runat="server" /></td></tr>
<tr><td>LitOrderNum</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td></tr>
<tr><td>LitPayOnline</td><td><asp:Literal ID="LitPayOnline" runat="server" /></td></tr>
<tr><td>LitTatalMoney</td><td><asp:Literal ID="LitTatalMoney" runat="server" /></td></tr>
<tr><td>PayOnline</td><td><asp:Panel ID="PayOnline" runat="server" /></td></tr>
<tr><td>YuE</td><td><asp:Panel ID="YuE" runat="server" /></td></tr>
</table>
