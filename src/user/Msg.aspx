<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Msg.aspx.cs" Inherits="user_Msg" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
    <link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<table><tr><td><%=FlagStr %> <%=Header.Title %></td></tr>
<tr><td><ul><asp:Label ID="lbMsg" runat="server" /></ul></td></tr></table>
</form>
</body>
</html>
