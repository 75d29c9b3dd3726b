<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowOrders.aspx.cs" Inherits="user_shop_ShowOrders" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>LitOrderNum</td><td><asp:Literal ID="LitOrderNum" runat="server" /></td></tr>
<tr><td>LitStatus</td><td><asp:Literal ID="LitStatus" runat="server" /></td></tr>
<tr><td>LitPaymentStatus</td><td><asp:Literal ID="LitPaymentStatus" runat="server" /></td></tr>
<tr><td>LitDeliverStatus</td><td><asp:Literal ID="LitDeliverStatus" runat="server" /></td></tr>
<tr><td>LitAddTime</td><td><asp:Literal ID="LitAddTime" runat="server" /></td></tr>
<tr><td>LitAreaValue</td><td><asp:Literal ID="LitAreaValue" runat="server" /></td></tr>
<tr><td>LitUser</td><td><asp:Literal ID="LitUser" runat="server" /></td></tr>
<tr><td>LitEmail</td><td><asp:Literal ID="LitEmail" runat="server" /></td></tr>
<tr><td>LitAddress</td><td><asp:Literal ID="LitAddress" runat="server" /></td></tr>
<tr><td>LitZipCode</td><td><asp:Literal ID="LitZipCode" runat="server" /></td></tr>
<tr><td>LitTel</td><td><asp:Literal ID="LitTel" runat="server" /></td></tr>
<tr><td>LitGoodTime</td><td><asp:Literal ID="LitGoodTime" runat="server" /></td></tr>
<tr><td>LitPaymentType</td><td><asp:Literal ID="LitPaymentType" runat="server" /></td></tr>
<tr><td>LitDeliverType</td><td><asp:Literal ID="LitDeliverType" runat="server" /></td></tr>
<tr><td>LitOutTreatment</td><td><asp:Literal ID="LitOutTreatment" runat="server" /></td></tr>
<tr><td>LitContent</td><td><asp:Literal ID="LitContent" runat="server" /></td></tr>
<tr><td>RepCart</td><td><asp:Repeater ID="RepCart" runat="server" OnItemDataBound="RepCart_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater></td></tr>
<tr><td>LitTotalPrice</td><td><asp:Literal ID="LitTotalPrice" runat="server" /></td></tr>
<tr><td>LitTotalMoney</td><td><asp:Literal ID="LitTotalMoney" runat="server" /></td></tr>
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" /></td></tr>
<tr><td>QueRenShouHuo</td><td><asp:Button ID="QueRenShouHuo" runat="server" Text="QueRenShouHuo" OnClick="QueRenShouHuo_Click" /></td></tr>
<tr><td>Button2</td><td><asp:Button ID="Button2" runat="server" Text="Button2" /></td></tr>
<tr><td>Button3</td><td><asp:Button ID="Button3" runat="server" Text="Button3" OnClick="Button3_Click" /></td></tr>
</table>
</form>
</body>
</html>
