<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftUserInfoList.ascx.cs" Inherits="admin_user_LeftUserInfoList" %>
<ul>
<asp:Repeater ID="RepUser" runat="server">
<ItemTemplate><li><a href="UserInfoList.aspx?ModelId=<%# Eval("ModelId") %>"><%# Eval("ModelName") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
