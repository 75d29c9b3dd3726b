<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftMessage.ascx.cs" Inherits="admin_message_LeftMessage" %>
<asp:TreeView ID="TreeMessage" runat="server" ShowLines="true" />
