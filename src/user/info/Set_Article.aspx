<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Src="../../Garvanex/aspx/User/Set_Article.aspx.cs" Inherits="Garvanex_aspx_User_Set_Article_20261210212607543" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<title>文章</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>标题</td><td><asp:TextBox ID="ObriLin_Title" runat="server" /></td></tr><tr><td>作者</td><td><asp:TextBox ID="ObriLin_Author" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
