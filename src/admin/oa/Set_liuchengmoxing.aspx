<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/admin/Set_liuchengmoxing.aspx.cs" Inherits="Garvanex_aspx_admin_Set_liuchengmoxing" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>liuchengmoxing</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>biaoti：</td><td><asp:TextBox ID="ObriLin_biaoti" runat="server" /></td></tr>
<tr><td>neirong：</td><td><asp:TextBox ID="ObriLin_neirong" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
