<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectColumn2.aspx.cs" Inherits="admin_column_SelectColumn2" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<NineRays:FlyTreeView ID="ColTree" runat="server" OnPopulateNodes="ColTree_PopulateNodes" />
选中：<asp:RadioButtonList ID="RadioXuanZhong" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">默认选中</asp:ListItem><asp:ListItem Value="0">不选中</asp:ListItem></asp:RadioButtonList>
下级：<asp:RadioButtonList ID="RadioChild" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">含下级栏目</asp:ListItem><asp:ListItem Value="0">不含下级栏目</asp:ListItem></asp:RadioButtonList>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
