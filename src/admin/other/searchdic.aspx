<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="searchdic.aspx.cs" Inherits="admin_other_searchdic" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>搜索词库</title>
    <link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<table>
    <tr><td><asp:Image ID="P_Go" runat="server" /> 搜索词库：<asp:TextBox ID="txtkeyword" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></td></tr>
    <asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><tr><td class="word"><%# Container.DataItem %></td></tr></ItemTemplate></asp:Repeater>
</table>
<table>
    <tr><td>关键词：</td><td><asp:TextBox ID="txtkeyword1" runat="server" /></td></tr>
    <tr><td>频率：</td><td><asp:TextBox ID="txtfrequency" runat="server" Text="1" /></td></tr>
    <tr><td>词性：</td><td><asp:DropDownList ID="dropPos" runat="server">
        <asp:ListItem Value="0">未知</asp:ListItem><asp:ListItem Value="1">名词</asp:ListItem><asp:ListItem Value="2">动词</asp:ListItem>
        <asp:ListItem Value="3">形容词</asp:ListItem><asp:ListItem Value="4">副词</asp:ListItem><asp:ListItem Value="5">人名</asp:ListItem>
        <asp:ListItem Value="6">地名</asp:ListItem><asp:ListItem Value="7">机构团体</asp:ListItem><asp:ListItem Value="8">其他专名</asp:ListItem>
    </asp:DropDownList></td></tr>
    <tr><td colspan="2"><asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" /></td></tr>
</table>
</form>
</body>
</html>
