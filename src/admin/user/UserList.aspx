<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserList.aspx.cs" Inherits="admin_user_UserList" %>
<%@ Register Src="LeftUserList.ascx" TagName="LeftUserList" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>会员管理</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员管理 &gt; <asp:Literal ID="LitUser" runat="server" />
<uc1:LeftUserList ID="LeftUserList1" runat="server" />
<asp:DropDownList ID="DropUserType" runat="server">
<asp:ListItem Value="UserName">用户名</asp:ListItem>
<asp:ListItem Value="NickName">昵称</asp:ListItem>
<asp:ListItem Value="UserId">会员Id</asp:ListItem>
<asp:ListItem Value="Email">电子邮件</asp:ListItem>
</asp:DropDownList>
<asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="Button2" runat="server" Text="搜索" OnClick="Button2_Click" />
<table>
<tr><th>选择</th><th>Id</th><th>用户名</th><th>昵称</th><th>会员组</th><th>积分</th><th>点数</th><th>资金</th><th>注册时间</th><th>状态</th><th>操作</th></tr>
<asp:Repeater ID="RepUserList" runat="server" OnItemDataBound="RepUserList_ItemDataBound" OnItemCommand="RepUserList_ItemCommand">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("UserId") %>' style="display:none" /></td>
<td><%# Eval("UserId") %></td><td><a href="SetUser.aspx?ModelId=<%# Eval("ModelId") %>&UserId=<%# Eval("UserId") %>"><%# Eval("UserName") %></a></td><td><%# Eval("NickName") %></td>
<td><%# GetGroupName(Eval("UserGroupId").ToString()) %></td><td><%# Eval("Integral") %></td><td><%# Eval("Point") %></td><td><%# Eval("Money") %></td><td><%# Eval("RegTime") %></td>
<td><%# (bool)Eval("IsLock") ? "已锁定" : "正常" %> <%# Eval("Status").ToString() == "1" ? "已审核" : "未审核" %></td>
<td><a href="SetUser.aspx?ModelId=<%# Eval("ModelId") %>&UserId=<%# Eval("UserId") %>">修改</a>
<a href="User_<%# Eval("ModelId") %>.aspx?UserId=<%# Eval("UserId") %>">扩展资料</a>
<a href="UserAccountList.aspx?UserId=<%# Eval("UserId") %>">账户明细</a>
<a href="moniuser.aspx?UserId=<%# Eval("UserId") %>" target="_blank">模拟登录</a>
<asp:LinkButton ID="lnkLock" runat="server" CommandName="Lock" CommandArgument='<%# Eval("UserId") %>' Text='<%# (bool)Eval("IsLock") ? "解锁" : "锁定" %>' />
<asp:LinkButton ID="lnkStatus" runat="server" CommandName="Status" CommandArgument='<%# Eval("UserId") %>' Text="审核" Visible='<%# Eval("Status").ToString() != "1" %>' />
<asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("UserId") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="P" PageSize="20" AlwaysShow="true" />
<asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button1_Click" OnClientClick="return confirm('您确定要删除吗?')" />
<asp:Button ID="Button3" runat="server" Text="导出本页到Excel" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="导出全部到Excel" OnClick="Button4_Click" />
</form>
</body>
</html>
