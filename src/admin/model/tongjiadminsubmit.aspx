<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tongjiadminsubmit.aspx.cs" Inherits="admin_model_tongjiadminsubmit" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 管理员投稿统计
<table>
<tr><td>模型</td><td><asp:DropDownList ID="DropInfoModel" runat="server"><asp:ListItem Value="0">请选择模型</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>日期</td><td><asp:TextBox ID="txtStartTime" runat="server" /> 至 <asp:TextBox ID="txtEndTime" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="统计" OnClick="Button1_Click" />
<asp:Panel ID="Panel1" runat="server">
<table>
<asp:Repeater ID="RepTongJi" runat="server" OnItemDataBound="RepTongJi_ItemDataBound">
<HeaderTemplate><tr><td>管理员</td><asp:Literal ID="lit_head" runat="server" /></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("UserName") %></td><asp:Literal ID="lit_item" runat="server" /></tr></ItemTemplate>
<FooterTemplate><tr><td>本页合计</td><asp:Literal ID="lit_pagecount" runat="server" /></tr><tr><td>全站合计</td><asp:Literal ID="lit_count" runat="server" /></tr></FooterTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</asp:Panel>
</form>
</body>
</html>
