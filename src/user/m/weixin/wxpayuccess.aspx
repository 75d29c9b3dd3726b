<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="wxpayuccess.aspx.cs" Inherits="user_m_weixin_wxpayuccess" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta id="viewport" runat="server" name="viewport" content="width=device-width, initial-scale=1" />
<title>微信支付</title>
</head>
<body>
<form id="form1" runat="server">
<p>付款状态：<asp:Literal ID="Literal1" runat="server" /></p>
<p>订单金额：￥<asp:Literal ID="Literal2" runat="server" /></p>
</form>
</body>
</html>
