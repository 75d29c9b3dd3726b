<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftForm.ascx.cs" Inherits="admin_form_LeftForm" %>
<asp:TreeView ID="TreeForm" runat="server" ShowLines="true" />
