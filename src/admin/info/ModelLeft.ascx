<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ModelLeft.ascx.cs" Inherits="admin_info_ModelLeft" %>
<asp:TreeView ID="TreeInfoModel" runat="server" ExpandDepth="2" />
