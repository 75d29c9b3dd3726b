<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="msg.aspx.cs" Inherits="user_m_msg" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<title></title>
<meta name="viewport" content="width=device-width, initial-scale=1" />
</head>
<body>
<form id="form1" runat="server">
<ul><asp:Literal ID="LitTitle" runat="server" /></ul>
</form>
</body>
</html>
