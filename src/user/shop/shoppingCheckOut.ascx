<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="shoppingCheckOut.ascx.cs" Inherits="user_shop_shoppingCheckOut" %>
<table>
<tr><td>CannelConsignee</td><td><asp:Panel ID="CannelConsignee" runat="server" OnClick="CannelConsignee_Click" /></td></tr>
<tr><td>CannelDeliverType</td><td><asp:Panel ID="CannelDeliverType" runat="server" OnClick="CannelDeliverType_Click" /></td></tr>
<tr><td>CannelPaymentType</td><td><asp:Panel ID="CannelPaymentType" runat="server" OnClick="CannelPaymentType_Click" /></td></tr>
<tr><td>ConsigneeInfo</td><td><asp:Panel ID="ConsigneeInfo" runat="server" /></td></tr>
<tr><td>ConsigneeInfo2</td><td><asp:Panel ID="ConsigneeInfo2" runat="server" /></td></tr>
<tr><td>DeliverTypeInfo</td><td><asp:Panel ID="DeliverTypeInfo" runat="server" /></td></tr>
<tr><td>DeliverTypeInfo2</td><td><asp:Panel ID="DeliverTypeInfo2" runat="server" /></td></tr>
<tr><td>DivPaymentType</td><td><div id="DivPaymentType" runat="server"></div></td></tr>
<tr><td>DropArea</td><td><asp:DropDownList ID="DropArea" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropCity</td><td><asp:DropDownList ID="DropCity" runat="server" OnSelectedIndexChanged="DropCity_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td></tr>
<tr><td>DropProvince</td><td><asp:DropDownList ID="DropProvince" runat="server" OnSelectedIndexChanged="DropProvince_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td></tr>
<tr><td>GoShop</td><td><asp:Panel ID="GoShop" runat="server" /></td></tr>
<tr><td>HideConsignee</td><td><asp:Panel ID="HideConsignee" runat="server" OnClick="HideConsignee_Click" /></td></tr>
<tr><td>HideDeliverType</td><td><asp:Panel ID="HideDeliverType" runat="server" OnClick="HideDeliverType_Click" /></td></tr>
<tr><td>HidePaymentType</td><td><asp:Panel ID="HidePaymentType" runat="server" OnClick="HidePaymentType_Click" /></td></tr>
<tr><td>LabelAddress</td><td><asp:Label ID="LabelAddress" runat="server" /></td></tr>
<tr><td>LabelConsignee</td><td><asp:Label ID="LabelConsignee" runat="server" /></td></tr>
<tr><td>LabelEmail</td><td><asp:Label ID="LabelEmail" runat="server" /></td></tr>
<tr><td>LabelQuYu</td><td><asp:Label ID="LabelQuYu" runat="server" /></td></tr>
<tr><td>LabelTel</td><td><asp:Label ID="LabelTel" runat="server" /></td></tr>
<tr><td>LabelTime</td><td><asp:Label ID="LabelTime" runat="server" /></td></tr>
<tr><td>LabelZipcode</td><td><asp:Label ID="LabelZipcode" runat="server" /></td></tr>
<tr><td>LitCalculationPrice</td><td><asp:Literal ID="LitCalculationPrice" runat="server" /></td></tr>
<tr><td>LitDeliverType</td><td><asp:Literal ID="LitDeliverType" runat="server" /></td></tr>
<tr><td>LitPaymentType</td><td><asp:Literal ID="LitPaymentType" runat="server" /></td></tr>
<tr><td>LitTotalPrice</td><td><asp:Literal ID="LitTotalPrice" runat="server" /></td></tr>
<tr><td>PaymentTypeInfo</td><td><asp:Panel ID="PaymentTypeInfo" runat="server" /></td></tr>
<tr><td>PaymentTypeInfo2</td><td><asp:Panel ID="PaymentTypeInfo2" runat="server" /></td></tr>
<tr><td>RadIsInsured</td><td><asp:RadioButtonList ID="RadIsInsured" runat="server" RepeatDirection="Horizontal" OnSelectedIndexChanged="RadIsInsured_SelectedIndexChanged" AutoPostBack="true"></asp:RadioButtonList></td></tr>
<tr><td>RadOutTreatment</td><td><asp:RadioButtonList ID="RadOutTreatment" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>RadPaymentType</td><td><asp:RadioButtonList ID="RadPaymentType" runat="server" RepeatDirection="Horizontal" OnSelectedIndexChanged="RadPaymentType_SelectedIndexChanged" AutoPostBack="true"></asp:RadioButtonList></td></tr>
<tr><td>RepCart</td><td><asp:Repeater ID="RepCart" runat="server" OnItemDataBound="RepCart_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
<tr><td>RepDeliverType</td><td><asp:Repeater ID="RepDeliverType" runat="server" OnItemCommand="RepDeliverType_ItemCommand"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
<tr><td>RepPaymentType</td><td><asp:Repeater ID="RepPaymentType" runat="server" OnItemCommand="RepPaymentType_ItemCommand"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
<tr><td>ShowConsignee</td><td><asp:Panel ID="ShowConsignee" runat="server" OnClick="ShowConsignee_Click" /></td></tr>
<tr><td>ShowDeliverType</td><td><asp:Panel ID="ShowDeliverType" runat="server" OnClick="ShowDeliverType_Click" /></td></tr>
<tr><td>ShowPaymentType</td><td><asp:Panel ID="ShowPaymentType" runat="server" OnClick="ShowPaymentType_Click" /></td></tr>
<tr><td>UpdateConsignee</td><td><asp:Panel ID="UpdateConsignee" runat="server" OnClick="UpdateConsignee_Click" /></td></tr>
<tr><td>UpdateDeliverType</td><td><asp:Panel ID="UpdateDeliverType" runat="server" OnClick="UpdateDeliverType_Click" /></td></tr>
<tr><td>UpdatePaymentType</td><td><asp:Panel ID="UpdatePaymentType" runat="server" OnClick="UpdatePaymentType_Click" /></td></tr>
<tr><td>txtAddress</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
<tr><td>txtConsignee</td><td><asp:TextBox ID="txtConsignee" runat="server" /></td></tr>
<tr><td>txtContent</td><td><asp:TextBox ID="txtContent" runat="server" /></td></tr>
<tr><td>txtDeliverTypeId</td><td><asp:TextBox ID="txtDeliverTypeId" runat="server" /></td></tr>
<tr><td>txtEmail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>txtPayPlatformId</td><td><asp:TextBox ID="txtPayPlatformId" runat="server" /></td></tr>
<tr><td>txtPaymentTypeId</td><td><asp:TextBox ID="txtPaymentTypeId" runat="server" /></td></tr>
<tr><td>txtTel</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
<tr><td>txtTime</td><td><asp:TextBox ID="txtTime" runat="server" /></td></tr>
<tr><td>txtZipcode</td><td><asp:TextBox ID="txtZipcode" runat="server" /></td></tr>
</table>
