<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserAccountList.aspx.cs" Inherits="admin_user_UserAccountList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>会员账户明细</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员账户明细
<table>
<tr><th>用户名</th><th>积分</th><th>积分合计</th><th><asp:Literal ID="LitPoint" runat="server" /></th><th><asp:Literal ID="LitPoint2" runat="server" />合计</th><th>资金</th><th>资金合计</th><th>有效期(天)</th><th>说明</th><th>类型</th><th>时间</th></tr>
<asp:Repeater ID="RepUserAccountList" runat="server">
<ItemTemplate><tr><td><%# Eval("UserName") %></td><td><%# Eval("Integral") %></td><td><%# Eval("IntegralSum") %></td><td><%# Eval("Point") %></td><td><%# Eval("PointSum") %></td>
<td><%# Eval("Money") %></td><td><%# Eval("MoneySum") %></td><td><%# Eval("Expire") %></td><td><%# Eval("Content") %></td><td><%# Eval("Type") %></td><td><%# Eval("AddTime") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
