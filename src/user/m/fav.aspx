<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fav.aspx.cs" Inherits="user_m_fav" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<title></title>
<meta name="viewport" content="width=device-width, initial-scale=1" />
</head>
<body>
<form id="form1" runat="server">
<ul><asp:Repeater ID="RepFavorite" runat="server" OnItemCommand="RepFavorite_ItemCommand"><ItemTemplate><li><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a> <asp:LinkButton ID="Del" runat="server" CommandName="Del" CommandArgument='<%# Eval("Id") %>' Text="删除" /></li></ItemTemplate></asp:Repeater></ul>
</form>
</body>
</html>
