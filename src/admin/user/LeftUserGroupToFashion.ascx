<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftUserGroupToFashion.ascx.cs" Inherits="admin_user_LeftUserGroupToFashion" %>
<ul>
<asp:Repeater ID="RepUserModel" runat="server">
<ItemTemplate><li><a href="UserList.aspx?ModelId=<%# Eval("ModelId") %>"><%# Eval("ModelName") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
