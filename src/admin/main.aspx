<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="admin_main" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<table width="100%" cellpadding="0" cellspacing="0">
<tr>
    <td width="200" valign="top"><iframe id="LeftFrame" name="LeftFrame" runat="server" width="200" height="640" frameborder="0"></iframe></td>
    <td valign="top">
        <iframe id="Link" name="Link" runat="server" width="100%" height="30" frameborder="0" scrolling="no"></iframe><br />
        <iframe id="InfoFrame" name="InfoFrame" runat="server" width="100%" height="600" frameborder="0"></iframe>
    </td>
</tr>
</table>
</form>
</body>
</html>
