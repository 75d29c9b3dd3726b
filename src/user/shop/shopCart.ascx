<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="shopCart.ascx.cs" Inherits="user_shop_shopCart" %>
<asp:Repeater ID="RepCart" runat="server" OnItemDataBound="RepCart_ItemDataBound" OnItemCommand="RepCart_Delete">
<HeaderTemplate><table><tr><asp:Literal ID="lit_head" runat="server" /><td><b>商品名称</b></td><td><b>单位</b></td><asp:Literal ID="LitHeadWeight" runat="server" /><td><b>市场价</b></td><asp:Literal ID="LitHeadJieSuan" runat="server" /><td><b>数量</b></td><td><b>小计</b></td><td><b>操作</b></td></tr></HeaderTemplate>
<ItemTemplate><tr><asp:Literal ID="lit_item" runat="server" /><td><a href="<%# GetInfoUrl(Eval("CartId").ToString()) %>" target="_blank"><%# Eval("Name") %></a> <%# Eval("Guige") %></td><td><%# Eval("Unit") %></td><asp:Literal ID="LitItemWeight" runat="server" /><td>￥<%# Eval("MarketPrice") %></td><asp:Literal ID="LitItemJieSuan" runat="server" />
<td><asp:TextBox ID="txtCartId" runat="server" Text='<%# Eval("CartId") %>' style="display:none" /><asp:TextBox ID="txtNumber" runat="server" Text='<%# Eval("Number") %>' Width="40" /></td><td><asp:Literal ID="LitItemXiaoJi" runat="server" /></td>
<td><asp:LinkButton ID="LinkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("CartId") %>'>删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<p>共 <asp:TextBox ID="txtTatalNumber" runat="server" ReadOnly="true" Width="30" /> 种商品，合计：<asp:Literal ID="LitTotalPrice" runat="server" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../../images/noimage.gif" AlternateText="清空购物车" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="../../images/noimage.gif" AlternateText="修改数量" OnClick="ImageButton3_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="../../images/noimage.gif" AlternateText="继续购物" OnClick="ImageButton2_Click" />
<a href="ShoppingCheckOut.aspx">去结算</a></p>
