<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="shoppingCheckOut.ascx.cs" Inherits="user_shop_shoppingCheckOut" %>
<h3>购物车中的商品</h3>
<asp:Repeater ID="RepCart" runat="server" OnItemDataBound="RepCart_ItemDataBound">
<HeaderTemplate><table><tr><asp:Literal ID="lit_head" runat="server" /><td><b>商品名称</b></td><td><b>单位</b></td><asp:Literal ID="LitHeadWeight" runat="server" /><td><b>市场价</b></td><asp:Literal ID="LitHeadJieSuan" runat="server" /><td><b>数量</b></td><td><b>小计</b></td></tr></HeaderTemplate>
<ItemTemplate><tr><asp:Literal ID="lit_item" runat="server" /><td><a href="<%# GetInfoUrl(Eval("CartId").ToString()) %>" target="_blank"><%# Eval("Name") %></a> <%# Eval("Guige") %></td><td><%# Eval("Unit") %></td><asp:Literal ID="LitItemWeight" runat="server" /><td>￥<%# Eval("MarketPrice") %></td><asp:Literal ID="LitItemJieSuan" runat="server" /><td><%# Eval("Number") %></td><td><asp:Literal ID="LitItemXiaoJi" runat="server" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<h3>收货人信息 <asp:LinkButton ID="UpdateConsignee" runat="server" OnClick="UpdateConsignee_Click">修改</asp:LinkButton> <asp:LinkButton ID="CannelConsignee" runat="server" OnClick="CannelConsignee_Click">取消</asp:LinkButton> <asp:LinkButton ID="HideConsignee" runat="server" OnClick="HideConsignee_Click">隐藏</asp:LinkButton> <asp:LinkButton ID="ShowConsignee" runat="server" OnClick="ShowConsignee_Click">显示</asp:LinkButton></h3>
<div id="ConsigneeInfo" runat="server"><table>
<tr><td>地区：</td><td><asp:DropDownList ID="DropProvince" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropProvince_SelectedIndexChanged"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="DropCity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropCity_SelectedIndexChanged"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="DropArea" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>收货人：</td><td><asp:TextBox ID="txtConsignee" runat="server" /></td></tr>
<tr><td>电子邮件：</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>地址：</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
<tr><td>邮编：</td><td><asp:TextBox ID="txtZipcode" runat="server" /></td></tr>
<tr><td>电话：</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
<tr><td>送货时间：</td><td><asp:TextBox ID="txtTime" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="确认收货人信息" OnClick="Button1_Click" /></td></tr>
</table></div>
<div id="ConsigneeInfo2" runat="server">地区：<asp:Label ID="LabelQuYu" runat="server" /> 收货人：<asp:Label ID="LabelConsignee" runat="server" /> 电子邮件：<asp:Label ID="LabelEmail" runat="server" /> 地址：<asp:Label ID="LabelAddress" runat="server" /> 邮编：<asp:Label ID="LabelZipcode" runat="server" /> 电话：<asp:Label ID="LabelTel" runat="server" /> 送货时间：<asp:Label ID="LabelTime" runat="server" /></div>
<h3>送货方式 <asp:LinkButton ID="UpdateDeliverType" runat="server" OnClick="UpdateDeliverType_Click">修改</asp:LinkButton> <asp:LinkButton ID="CannelDeliverType" runat="server" OnClick="CannelDeliverType_Click">取消</asp:LinkButton> <asp:LinkButton ID="HideDeliverType" runat="server" OnClick="HideDeliverType_Click">隐藏</asp:LinkButton> <asp:LinkButton ID="ShowDeliverType" runat="server" OnClick="ShowDeliverType_Click">显示</asp:LinkButton></h3>
<div id="DeliverTypeInfo" runat="server"><table>
<asp:Repeater ID="RepDeliverType" runat="server" OnItemCommand="RepDeliverType_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Name") %></td><td><%# Eval("Content") %></td><td><asp:LinkButton ID="LinkSelect" runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>'>选择</asp:LinkButton></td></tr></ItemTemplate>
</asp:Repeater></table></div>
<div id="DeliverTypeInfo2" runat="server"><table><tr><th>送货方式</th><th>说明</th><th>运费</th><th>优惠</th><th>保价费</th></tr><tr><asp:Literal ID="LitDeliverType" runat="server" /></tr></table>
是否保价：<asp:RadioButtonList ID="RadIsInsured" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RadIsInsured_SelectedIndexChanged"><asp:ListItem Value="1">保价</asp:ListItem><asp:ListItem Value="0" Selected="True">不保价</asp:ListItem></asp:RadioButtonList></div>
<h3>付款方式 <asp:LinkButton ID="UpdatePaymentType" runat="server" OnClick="UpdatePaymentType_Click">修改</asp:LinkButton> <asp:LinkButton ID="CannelPaymentType" runat="server" OnClick="CannelPaymentType_Click">取消</asp:LinkButton> <asp:LinkButton ID="HidePaymentType" runat="server" OnClick="HidePaymentType_Click">隐藏</asp:LinkButton> <asp:LinkButton ID="ShowPaymentType" runat="server" OnClick="ShowPaymentType_Click">显示</asp:LinkButton></h3>
<div id="PaymentTypeInfo" runat="server"><asp:Literal ID="LitPaymentType" runat="server" /></div>
<div id="PaymentTypeInfo2" runat="server"><asp:RadioButtonList ID="RadPaymentType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RadPaymentType_SelectedIndexChanged" />
<div id="DivPaymentType" runat="server" style="display:none"><table>
<asp:Repeater ID="RepPaymentType" runat="server" OnItemCommand="RepPaymentType_ItemCommand">
<ItemTemplate><tr><td><%# Eval("Name") %></td><td>手续费 <%# Eval("CommissionCharge") %>%</td><td><asp:LinkButton ID="LinkSelect" runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>'>选择</asp:LinkButton></td></tr></ItemTemplate>
</asp:Repeater></table></div></div>
<asp:TextBox ID="txtDeliverTypeId" runat="server" Text="0" style="display:none" /><asp:TextBox ID="txtPaymentTypeId" runat="server" Text="0" style="display:none" /><asp:TextBox ID="txtPayPlatformId" runat="server" Text="0" style="display:none" />
<h3>缺货处理</h3>
<asp:RadioButtonList ID="RadOutTreatment" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="等待所有商品备齐后再发" Selected="True">等待所有商品备齐后再发</asp:ListItem><asp:ListItem Value="取消订单">取消订单</asp:ListItem><asp:ListItem Value="与店主协商">与店主协商</asp:ListItem></asp:RadioButtonList>
<h3>订单附言</h3>
<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" />
<p><asp:Literal ID="LitCalculationPrice" runat="server" /></p>
<p><asp:Literal ID="LitTotalPrice" runat="server" /></p>
<p><input type="button" id="GoShop" runat="server" value="继续购物" /> <asp:Button ID="Button2" runat="server" Text="提交订单" OnClick="Button2_Click" /></p>
