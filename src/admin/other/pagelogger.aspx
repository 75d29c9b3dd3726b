<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pagelogger.aspx.cs" Inherits="admin_other_pagelogger" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 页面访问日志
<table>
<tr><td>ID</td><td>页面</td><td>来源</td><td>IP</td><td>会员</td><td>时间</td></tr>
<asp:Repeater ID="RepPageLogger" runat="server"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# Eval("Url") %></td><td><%# Eval("UrlReferrer") %></td><td><%# Eval("Ip") %></td><td><%# Eval("UserName") %></td><td><%# Eval("AddTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
<p><asp:Button ID="Button1" runat="server" Text="导出最近一个月" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="导出最近三个月" OnClick="Button2_Click" />
 <asp:Button ID="Button3" runat="server" Text="导出全部" OnClick="Button3_Click" /> <asp:Button ID="Button4" runat="server" Text="清空日志" OnClick="Button4_Click" OnClientClick="return confirm('确定清空全部日志吗？');" /></p>
</form>
</body>
</html>
