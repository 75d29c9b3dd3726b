<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left_1_10.aspx.cs" Inherits="admin_iframe_Left_1_10" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<dl>
<dt onclick="ObriLin_Toggle('left_1500')">商城设置</dt>
<dd id="left_1500"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/shop/PaymentTypeList.aspx" target="InfoFrame" onclick="history_add('付款方式', this.href)">付款方式</a> | <a href="/admin/shop/SetPaymentType.aspx" target="InfoFrame" onclick="history_add('添加付款方式', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/shop/PayPlatformList.aspx" target="InfoFrame" onclick="history_add('支付平台', this.href)">支付平台</a> | <a href="/admin/shop/SetPayPlatform.aspx" target="InfoFrame" onclick="history_add('添加支付平台', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/shop/BankList.aspx" target="InfoFrame" onclick="history_add('银行帐户', this.href)">银行帐户</a> | <a href="/admin/shop/SetBank.aspx" target="InfoFrame" onclick="history_add('添加银行帐户', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/shop/DeliverTypeList.aspx" target="InfoFrame" onclick="history_add('送货方式', this.href)">送货方式</a> | <a href="/admin/shop/SetDeliverType.aspx" target="InfoFrame" onclick="history_add('添加送货方式', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/shop/specificationslist.aspx" target="InfoFrame" onclick="history_add('商品规格', this.href)">商品规格</a> | <a href="/admin/shop/setspecifications.aspx" target="InfoFrame" onclick="history_add('添加商品规格', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/shop/ShopDistributionAddress.aspx" target="InfoFrame" onclick="history_add('配送信息', this.href)">配送信息</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/shop/CreateShopCart.aspx" target="InfoFrame" onclick="history_add('生成购物车页', this.href)">生成购物车页</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/shop/CreateCheckOut.aspx" target="InfoFrame" onclick="history_add('生成结算页', this.href)">生成结算页</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/shop/CreateDone.aspx" target="InfoFrame" onclick="history_add('生成完成页', this.href)">生成完成页</a></td></tr></table></dd>
</dl>
<dl>
<dt onclick="ObriLin_Toggle('left_1510')">订单管理</dt>
<dd id="left_1510"><table><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/shop/OrdersList.aspx" target="InfoFrame" onclick="history_add('订单列表', this.href)">订单列表</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
