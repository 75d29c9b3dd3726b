<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Comment.aspx.cs" Inherits="admin_common_Comment" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 评论
<table>
<tr><td>显示</td><td><asp:RadioButtonList ID="RadiShowType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">评论列表</asp:ListItem><asp:ListItem Value="2">评论数</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>数据</td><td><asp:RadioButtonList ID="RadData" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">已审核</asp:ListItem><asp:ListItem Value="0">全部</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
