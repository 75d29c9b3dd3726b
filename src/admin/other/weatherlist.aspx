<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weatherlist.aspx.cs" Inherits="admin_other_weatherlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 天气 <a href="Setweather.aspx">添加天气</a>
<table>
<tr><td>ID</td><td>城市</td><td>更新时间</td><td>操作</td></tr>
<asp:Repeater ID="RepWeather" runat="server" OnItemCommand="RepWeather_ItemCommand"><ItemTemplate>
<tr><td><%# Eval("Id") %></td><td><%# Eval("Name") %></td><td><%# Eval("UpdateTime") %></td>
<td><a href="Setweather.aspx?Id=<%# Eval("Id") %>">修改</a>
<asp:LinkButton ID="lnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
 调用：&lt;iframe src="/common/weather.aspx?Id=<%# Eval("Id") %>"&gt;&lt;/iframe&gt;</td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
