<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftStyle.ascx.cs" Inherits="admin_style_LeftStyle" %>
<table>
<tr><td>AddStyleTree</td><td><asp:TreeView ID="AddStyleTree" runat="server" /></td></tr>
</table>
