<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectTemplate.aspx.cs" Inherits="admin_template_SelectTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<script type="text/javascript">function ondb(path) { ObriLin_SetOpener('<%= ControlId %>', path); window.close(); }</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="上一级" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="刷新" OnClick="ImageButton2_Click" />
当前目录：<asp:Label ID="LitPath" runat="server" />
排序：<asp:ImageButton ID="Up_Name" runat="server" AlternateText="名称↑" OnClick="Up_Name_Click" /><asp:ImageButton ID="Down_Name" runat="server" AlternateText="名称↓" OnClick="Down_Name_Click" />
<asp:ImageButton ID="Up_Time" runat="server" AlternateText="时间↑" OnClick="Up_Time_Click" /><asp:ImageButton ID="Down_Time" runat="server" AlternateText="时间↓" OnClick="Down_Time_Click" />
<asp:Literal ID="Literal2" runat="server" />
<table>
<tr><th>名称</th><th>修改时间</th><th>选择</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound" OnItemCommand="Repeater1_ItemCommand">
<ItemTemplate><tr id="TrCell" runat="server"><td><asp:LinkButton ID="LinkButtonName" runat="server" CommandName="Next" CommandArgument='<%# Eval("Path") %>' /><asp:Literal ID="LiteralName" runat="server" /></td><td><%# Eval("UpdateTime") %></td><td><asp:Literal ID="LitSelect" runat="server" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
