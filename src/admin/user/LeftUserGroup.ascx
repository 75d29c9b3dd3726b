<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftUserGroup.ascx.cs" Inherits="admin_user_LeftUserGroup" %>
<ul>
<asp:Repeater ID="RepUserModel" runat="server">
<ItemTemplate><li><a href="UserList.aspx?ModelId=<%# Eval("ModelId") %>"><%# Eval("ModelName") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
