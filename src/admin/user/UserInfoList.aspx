<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserInfoList.aspx.cs" Inherits="admin_user_UserInfoList" %>
<%@ Register Src="LeftUserInfoList.ascx" TagName="LeftUserInfoList" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>会员扩展资料</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 会员扩展资料 &gt; <asp:Literal ID="LitUser" runat="server" />
<uc1:LeftUserInfoList ID="LeftUserInfoList1" runat="server" />
<asp:DropDownList ID="DropUserType" runat="server">
<asp:ListItem Value="UserId">会员Id</asp:ListItem>
</asp:DropDownList>
<asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="Button2" runat="server" Text="搜索" OnClick="Button2_Click" />
<table>
<asp:Repeater ID="RepUserList" runat="server" OnItemDataBound="RepUserList_ItemDataBound" OnItemCommand="RepUserList_ItemCommand">
<HeaderTemplate><tr><td>选择</td><asp:Literal ID="lit_head" runat="server" /><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("UserId") %>' style="display:none" /><asp:Label ID="UserId" runat="server" Text='<%# Eval("UserId") %>' style="display:none" /></td>
<asp:Literal ID="lit_item" runat="server" />
<td><asp:LinkButton ID="lnkLock" runat="server" CommandName="Lock" CommandArgument='<%# Eval("UserId") %>' Text="锁定/解锁" />
<asp:LinkButton ID="lnkStatus" runat="server" CommandName="Status" CommandArgument='<%# Eval("UserId") %>' Text="审核" />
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
