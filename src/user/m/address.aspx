<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="address.aspx.cs" Inherits="user_m_address" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>收货地址</title>
<meta name="viewport" content="width=device-width, initial-scale=1" />
<script type="text/javascript">
function setdefault(userId, id) {
    D.Shop.BLL.B_ShopAddress.SetDefault(userId, id, function (r) { window.location.reload(); });
}
</script>
</head>
<body>
<form id="form1" runat="server">
<ul><asp:Repeater ID="RepAddress" runat="server" OnItemCommand="RepAddress_ItemCommand" OnItemDataBound="RepAddress_ItemDataBound"><ItemTemplate><li><%# Eval("Name") %> <%# Eval("Tel") %> <%# Eval("Address") %> <asp:Literal ID="Literal1" runat="server" /> <a href="setaddress.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="Del" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /></li></ItemTemplate></asp:Repeater></ul>
<a href="setaddress.aspx">添加收货地址</a>
</form>
</body>
</html>
