<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/admin/Set_comment.aspx.cs" Inherits="Garvanex_aspx_admin_Set_comment" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>comment</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>AdminId：</td><td><asp:TextBox ID="ObriLin_AdminId" runat="server" /></td></tr>
<tr><td>AdminName：</td><td><asp:TextBox ID="ObriLin_AdminName" runat="server" /></td></tr>
<tr><td>Auditing：</td><td><asp:DropDownList ID="ObriLin_Auditing" runat="server"></asp:DropDownList></td></tr>
<tr><td>ColId：</td><td><asp:TextBox ID="ObriLin_ColId" runat="server" /></td></tr>
<tr><td>ISReply：</td><td><asp:CheckBox ID="ObriLin_ISReply" runat="server" /></td></tr>
<tr><td>InfoId：</td><td><asp:TextBox ID="ObriLin_InfoId" runat="server" /></td></tr>
<tr><td>Ip：</td><td><asp:TextBox ID="ObriLin_Ip" runat="server" /></td></tr>
<tr><td>IpAddress：</td><td><asp:TextBox ID="ObriLin_IpAddress" runat="server" /></td></tr>
<tr><td>IpNetwork：</td><td><asp:TextBox ID="ObriLin_IpNetwork" runat="server" /></td></tr>
<tr><td>ModelId：</td><td><asp:TextBox ID="ObriLin_ModelId" runat="server" /></td></tr>
<tr><td>Reply：</td><td><asp:TextBox ID="ObriLin_Reply" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>content：</td><td><asp:TextBox ID="ObriLin_content" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
