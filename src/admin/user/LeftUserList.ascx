<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftUserList.ascx.cs" Inherits="admin_user_LeftUserList" %>
<ul>
<asp:Repeater ID="RepUser" runat="server">
<ItemTemplate><li><a href="UserList.aspx?ModelId=<%# Eval("ModelId") %>"><%# Eval("ModelName") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
