<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BankList.aspx.cs" Inherits="D.WebSite.admin_shop_BankList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 银行帐户 &gt;&gt; <a href="SetBank.aspx">添加</a>
<table>
<asp:Repeater ID="RepShopBank" runat="server" OnItemCommand="RepShopBank_ItemCommand" OnItemDataBound="RepShopBank_ItemDataBound">
<HeaderTemplate><tr><th>编号</th><th>银行</th><th>帐号</th><th>户名</th><th>默认</th><th>操作</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# Eval("BankName") %></td><td><%# Eval("CardNumber") %></td><td><%# Eval("UserName") %></td><td><%# (bool)Eval("IsDefault") ? "是" : "" %></td><td><a href="SetBank.aspx?Id=<%# Eval("Id") %>">修改</a>
<asp:LinkButton ID="Default" runat="server" CommandName="Default" CommandArgument='<%# Eval("Id") %>'>设为默认</asp:LinkButton>
<asp:LinkButton ID="Disabled" runat="server" CommandName="Disabled" CommandArgument='<%# Eval("Id") %>' />
<asp:LinkButton ID="LinkButton2" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除吗？')">删除</asp:LinkButton></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
