<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminLogList.aspx.cs" Inherits="admin_user_AdminLogList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 管理员日志
<table>
<tr><th>选择</th><th>用户名</th><th>类型</th><th>内容</th><th>IP</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="RepLogList" runat="server" OnItemCommand="RepLogList_ItemCommand">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Id") %>' style="display:none" /></td>
<td><%# Eval("UserName") %></td><td><%# Eval("LogType") %></td><td><%# Eval("Content") %></td><td><%# Eval("Ip") %></td><td><%# Eval("AddTime") %></td>
<td><asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
<asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button1_Click" />
删除 <asp:TextBox ID="TextBox2" runat="server" Text="30" /> 天以前的日志 <asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click" />
</form>
</body>
</html>
