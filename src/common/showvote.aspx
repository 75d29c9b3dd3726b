<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showvote.aspx.cs" Inherits="common_showvote" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>投票结果</title>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="Literal1" runat="server" />
<table>
<asp:Repeater ID="RepVoteResult" runat="server">
<ItemTemplate><tr><td><%# Eval("Title") %></td><td style="width:200px"><%# JingDu(Eval("Number").ToString(), Eval("Style").ToString()) %></td><td><%# Eval("Number") %> 票</td><td><%# getPer(Eval("Number").ToString()) %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
