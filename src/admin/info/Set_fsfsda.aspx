<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/admin/Set_fsfsda.aspx.cs" Inherits="Garvanex_aspx_admin_Set_fsfsda" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<title>fsfsda</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td>BaiDuMap</td><td><asp:TextBox ID="BaiDuMap" runat="server" /></td></tr>
<tr><td>BaiDuMap_y</td><td><asp:TextBox ID="BaiDuMap_y" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
