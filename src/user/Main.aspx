<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="user_Main" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
</head>
<body>
<iframe id="TopIframe" name="TopIframe" runat="server" width="100%" height="80" frameborder="0" scrolling="no"></iframe>
<table width="100%"><tr>
<td width="200" valign="top"><iframe id="LeftIframe" name="LeftIframe" runat="server" width="200" height="600" frameborder="0"></iframe></td>
<td valign="top"><iframe id="InfoFrame" name="InfoFrame" runat="server" width="100%" height="600" frameborder="0"></iframe></td>
</tr></table>
</body>
</html>
