<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftUserInfoListToFashion.ascx.cs" Inherits="admin_user_LeftUserInfoListToFashion" %>
<ul>
<asp:Repeater ID="RepUser" runat="server">
<ItemTemplate><li><a href="UserInfoList.aspx?ModelId=<%# Eval("ModelId") %>"><%# Eval("ModelName") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
