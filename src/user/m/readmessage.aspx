<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="readmessage.aspx.cs" Inherits="user_m_readmessage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<title></title>
<meta name="viewport" content="width=device-width, initial-scale=1" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Literal ID="LitTitle" runat="server" /></h3>
<div><asp:Literal ID="LitInfo" runat="server" /></div>
<div><asp:Literal ID="LitContent" runat="server" /></div>
<asp:LinkButton ID="LinkButton1" runat="server" Text="删除" OnClick="LinkButton1_Click" />
</form>
</body>
</html>
