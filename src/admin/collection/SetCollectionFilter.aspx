<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetCollectionFilter.aspx.cs" Inherits="admin_Collection_SetCollectionFilter" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td></td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>过滤类型</td><td><asp:RadioButtonList ID="RadType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged"><asp:ListItem Value="1" Selected="True">简单过滤</asp:ListItem><asp:ListItem Value="2">高级过滤</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td><asp:Literal ID="LitBegin" runat="server" Text="要过滤的代码" /></td><td><asp:TextBox ID="txtBeginCode" runat="server" /></td></tr>
<tr id="EndCode" runat="server" style="display:none"><td>要过滤的结束代码</td><td><asp:TextBox ID="txtEndCode" runat="server" /></td></tr>
<tr><td>替换为</td><td><asp:TextBox ID="txtReplace" runat="server" /></td></tr>
<tr><td>测试代码</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="15" Columns="100" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button3" runat="server" Text="测试过滤" OnClick="Button3_Click" /></td></tr>
</table>
</form>
</body>
</html>
