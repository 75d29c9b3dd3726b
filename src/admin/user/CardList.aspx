<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CardList.aspx.cs" Inherits="admin_user_CardList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>充值卡</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员管理 &gt; 充值卡 <a href="SetCard.aspx">创建充值卡</a>
卡号 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
<table>
<tr><th>选择</th><th>卡号</th><th>密码</th><th>面值</th><th><asp:Literal ID="Literal1" runat="server" />(<asp:Literal ID="Literal2" runat="server" />)</th><th>金额</th><th>有效期(天)</th><th>截止日期</th><th>状态</th><th>操作</th></tr>
<asp:Repeater ID="RepCard" runat="server" OnItemCommand="RepCard_ItemCommand">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Id") %>' style="display:none" /></td>
<td><%# Eval("Number") %></td><td><%# Eval("PassWord") %></td><td><%# Eval("ParValue") %></td><td><%# Eval("Point") %></td><td><%# Eval("Money") %></td><td><%# Eval("Expire") %></td><td><%# Eval("ExpireTime", "{0:yyyy-MM-dd}") %></td>
<td><%# GetState(Eval("State").ToString()) %></td>
<td><a href="EditCard.aspx?Id=<%# Eval("Id") %>">修改</a>
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
<asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" OnClientClick="return confirm('您确定要删除吗?')" />
</form>
</body>
</html>
