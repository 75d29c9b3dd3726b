<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pay.aspx.cs" Inherits="user_m_weixin_pay" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta id="viewport" runat="server" name="viewport" content="width=device-width, initial-scale=1" />
<title>微信支付</title>
<script type="text/javascript">
function onBridgeReady() {
    WeixinJSBridge.invoke('getBrandWCPayRequest', <%= wx_packageValue.Length > 0 ? wx_packageValue : "{}" %>, function (res) {
        if (res.err_msg == "get_brand_wcpay_request:ok") location.href = "wxpayuccess.aspx?OrderId=" + document.getElementById("txtOrderId").value;
    });
}
function pay() {
    if (typeof WeixinJSBridge == "undefined") document.addEventListener('WeixinJSBridgeReady', onBridgeReady, false);
    else onBridgeReady();
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div class="address"><asp:Literal ID="LitAddress" runat="server" /></div>
<table>
<asp:Repeater ID="RepOrderItem" runat="server"><ItemTemplate><tr><td><%# Eval("Name") %></td><td>￥<%# Eval("RealPrice") %></td><td><%# Eval("Number") %></td></tr></ItemTemplate></asp:Repeater>
</table>
<p>订单号：<asp:Literal ID="Literal1" runat="server" /></p>
<p>商品金额：￥<asp:Literal ID="Literal2" runat="server" /> 运费：￥<asp:Literal ID="Literal3" runat="server" /></p>
<p>应付金额：￥<asp:Literal ID="Literal4" runat="server" /></p>
<asp:TextBox ID="txtOrderId" runat="server" style="display:none" />
<input type="button" value="微信支付" onclick="pay()" />
</form>
</body>
</html>
