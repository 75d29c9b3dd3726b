<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="resultlist.aspx.cs" Inherits="admin_exam_resultlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitItemName" runat="server" /> 考试成绩
<div>会员名：<asp:TextBox ID="txtUserName" runat="server" /><asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></div>
<table>
<tr><td></td><td>编号</td><td>会员</td><td>总分</td><td>状态</td><td>交卷时间</td><td>操作</td></tr>
<asp:Repeater ID="RepResultList" runat="server" OnItemCommand="RepResultList_ItemCommand" OnItemDataBound="RepResultList_OnItemDataBound"><ItemTemplate>
<tr class="<%# RowStyle %>"><td><asp:CheckBox ID="CheckBox1" runat="server" /></td><td><asp:Literal ID="LitId" runat="server" Text='<%# Eval("Id") %>' /></td>
<td><%# Eval("UserName") %></td><td><%# Eval("TotalScore", "{0:0.##}") %></td><td><%# Eval("Status").ToString() == "1" ? "已交卷" : "考试中" %></td><td><%# Eval("UpdateTime") %></td>
<td><a href="showresult.aspx?Id=<%# Eval("Id") %>">查看</a> <asp:LinkButton ID="LinkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？');">删除</asp:LinkButton></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
</form>
</body>
</html>
