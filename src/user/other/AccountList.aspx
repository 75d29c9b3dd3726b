<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AccountList.aspx.cs" Inherits="user_other_AccountList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 我的账户明细
<table>
<tr><th>时间</th><th>积分</th><th>积分余额</th><th><asp:Literal ID="LitPoint" runat="server" />（<asp:Literal ID="LitPointUnit" runat="server" />）</th><th><asp:Literal ID="LitPoint2" runat="server" />余额</th><th>资金</th><th>资金余额</th><th>有效期（天）</th><th>说明</th></tr>
<asp:Repeater ID="RepUserAccount" runat="server">
<ItemTemplate><tr><td><%# Eval("AddTime") %></td><td><%# Eval("Integral") %></td><td><%# Eval("IntegralSum") %></td><td><%# Eval("Point") %></td><td><%# Eval("PointSum") %></td><td><%# Eval("Money") %></td><td><%# Eval("MoneySum") %></td><td><%# Eval("Expire") %></td><td><%# Eval("Content") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
