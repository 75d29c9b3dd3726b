<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setflow.aspx.cs" Inherits="admin_oa_flow_setflow" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 流程 <a href="flowlist.aspx">流程列表</a>
<table>
<tr><td>流程名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>流程模型</td><td><asp:DropDownList ID="DropModel" runat="server" OnSelectedIndexChanged="DropModel_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>录入界面</td><td><asp:DropDownList ID="DropInsertWeb" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>指定经办人</td><td><asp:RadioButtonList ID="IsWorkUser" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
