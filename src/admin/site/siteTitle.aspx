<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="siteTitle.aspx.cs" Inherits="admin_site_siteTitle" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>txtDownFileNoExpire</td><td><asp:TextBox ID="txtDownFileNoExpire" runat="server" /></td></tr>
<tr><td>txtDownFileNoLogin</td><td><asp:TextBox ID="txtDownFileNoLogin" runat="server" /></td></tr>
<tr><td>txtDownFileNoPoint</td><td><asp:TextBox ID="txtDownFileNoPoint" runat="server" /></td></tr>
<tr><td>txtDownFileNoUserGroup</td><td><asp:TextBox ID="txtDownFileNoUserGroup" runat="server" /></td></tr>
<tr><td>txtDownMyselfFile</td><td><asp:TextBox ID="txtDownMyselfFile" runat="server" /></td></tr>
<tr><td>txtExpireDayDownFileNum</td><td><asp:TextBox ID="txtExpireDayDownFileNum" runat="server" /></td></tr>
<tr><td>txtExpireDayReadInfoNum</td><td><asp:TextBox ID="txtExpireDayReadInfoNum" runat="server" /></td></tr>
<tr><td>txtExpireDownFileNum</td><td><asp:TextBox ID="txtExpireDownFileNum" runat="server" /></td></tr>
<tr><td>txtExpireReadInfoNum</td><td><asp:TextBox ID="txtExpireReadInfoNum" runat="server" /></td></tr>
<tr><td>txtPage</td><td><asp:TextBox ID="txtPage" runat="server" /></td></tr>
<tr><td>txtReadInfoNoExpire</td><td><asp:TextBox ID="txtReadInfoNoExpire" runat="server" /></td></tr>
<tr><td>txtReadInfoNoLogin</td><td><asp:TextBox ID="txtReadInfoNoLogin" runat="server" /></td></tr>
<tr><td>txtReadInfoNoPoint</td><td><asp:TextBox ID="txtReadInfoNoPoint" runat="server" /></td></tr>
<tr><td>txtReadInfoNoUserGroup</td><td><asp:TextBox ID="txtReadInfoNoUserGroup" runat="server" /></td></tr>
<tr><td>txtReadMyselfInfo</td><td><asp:TextBox ID="txtReadMyselfInfo" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
