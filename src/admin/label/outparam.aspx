<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="outparam.aspx.cs" Inherits="admin_label_outparam" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>所属分类：</td><td><asp:DropDownList ID="Class" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>参数类型：</td><td><asp:RadioButtonList ID="RadParamType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="string" Selected="True">字符</asp:ListItem><asp:ListItem Value="int">数字</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>参数来源：</td><td><asp:RadioButtonList ID="radParamSource" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">地址栏参数</asp:ListItem><asp:ListItem Value="2">表单</asp:ListItem><asp:ListItem Value="3">Cookies</asp:ListItem><asp:ListItem Value="4">Session</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>参数名/字段名：</td><td><asp:TextBox ID="txtParamName" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
