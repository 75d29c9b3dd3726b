<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Agreement.aspx.cs" Inherits="user_Agreement" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
</head>
<body>
<h1><asp:Literal ID="LitAgree" runat="server" /></h1>
<p>注册即表示您同意遵守本站的各项规定，对自己发表的内容负责。</p>
</body>
</html>
