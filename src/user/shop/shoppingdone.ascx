<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="shoppingdone.ascx.cs" Inherits="user_shop_shoppingdone" %>
<p>订单提交成功，订单号：<asp:Literal ID="LitOrderNum" runat="server" /></p>
<p><asp:Literal ID="LitTatalMoney" runat="server" /></p>
<asp:Panel ID="PayOnline" runat="server" Visible="false">在线支付：<asp:Literal ID="LitPayOnline" runat="server" /></asp:Panel>
<asp:Panel ID="YuE" runat="server" Visible="false">帐户余额：<asp:Literal ID="LitMoney" runat="server" /> <asp:Button ID="Button1" runat="server" Text="使用余额支付" OnClick="Button1_Click" /><asp:Literal ID="LitMoneyInfo" runat="server" /></asp:Panel>
<asp:Panel ID="JiFen" runat="server" Visible="false">帐户积分：<asp:Literal ID="LitIntegral" runat="server" /> <asp:Button ID="Button2" runat="server" Text="使用积分支付" OnClick="Button1_Click" /><asp:Literal ID="LitIntegralInfo" runat="server" /></asp:Panel>
<p><asp:Literal ID="LitInfo" runat="server" /></p>
