<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="article.aspx.cs" Inherits="user_m_article" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<title></title>
<meta name="viewport" content="width=device-width, initial-scale=1" />
</head>
<body>
<form id="form1" runat="server">
<ul><asp:Repeater ID="RepFavorite" runat="server" OnItemCommand="RepFavorite_ItemCommand"><ItemTemplate><li><%# Eval("Title") %> <%# Eval("AddTime") %></li></ItemTemplate></asp:Repeater></ul>
</form>
</body>
</html>
