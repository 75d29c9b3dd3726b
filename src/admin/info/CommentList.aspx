<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CommentList.aspx.cs" Inherits="admin_info_CommentList" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>评论管理</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 评论管理
<div><span id="TabTitle0" runat="server" class="title6"><a href="CommentList.aspx">全部评论</a></span> <span id="TabTitle1" runat="server" class="title5"><a href="CommentList.aspx?TypeId=1">已审核</a></span> <span id="TabTitle2" runat="server" class="title5"><a href="CommentList.aspx?TypeId=2">未审核</a></span></div>
<asp:Repeater ID="RepCommentList" runat="server" OnItemDataBound="RepCommentList_ItemDataBound" OnItemCommand="RepCommentList_Delete">
<HeaderTemplate><table id="CommentTable"><tr><td>选择</td><td>评论</td><td>评论人</td><td>信息</td><td>时间</td><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Id") %>' style="display:none" /></td><td><%# HttpUtility.HtmlEncode(Eval("Content").ToString()) %></td><td><asp:Literal ID="LitNickName" runat="server" /></td><td><asp:Literal ID="LitInfo" runat="server" /> <asp:Literal ID="LitAllInfoComment" runat="server" /></td><td><%# Eval("AddTime") %></td>
<td><asp:LinkButton ID="lnkAuditing" runat="server" CommandName="auditing" CommandArgument='<%# Eval("Id") %>'>审核</asp:LinkButton> <asp:LinkButton ID="lnkCommend" runat="server" CommandName="commend" CommandArgument='<%# Eval("Id") %>'>推荐</asp:LinkButton><asp:LinkButton ID="lnkCommend2" runat="server" CommandName="commend2" CommandArgument='<%# Eval("Id") %>'>取消推荐</asp:LinkButton> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定删除？')">删除</asp:LinkButton></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" AlwaysShow="true" />
<asp:Button ID="Button2" runat="server" Text="删除所选" OnClick="Button2_Click" OnClientClick="return confirm('确定删除所选？')" />
</form>
</body>
</html>
