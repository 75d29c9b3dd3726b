<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftInfo.ascx.cs" Inherits="admin_info_LeftInfo" %>
<asp:TreeView ID="TreeInfoModel" runat="server" ExpandDepth="3" />
