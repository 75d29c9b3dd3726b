<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setuserspace.aspx.cs" Inherits="user_userspace_setuserspace" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 空间设置
<asp:TextBox ID="txtId" runat="server" style="display:none" />
<table>
<tr><td>空间名称</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr id="divdomain" runat="server"><td>二级域名</td><td><asp:TextBox ID="txtDomain" runat="server" />.<asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>空间模板</td><td><asp:TextBox ID="txtTemplate" runat="server" /><asp:TextBox ID="txtTemplateId" runat="server" style="display:none" /> <input type="button" value="选择模板" onclick="WinOpenLhgDialog('选择模板','selectTemplate.aspx?ControlId=txtTemplate',700,450,'user')" /></td></tr>
<tr><td>是否开放</td><td><asp:RadioButtonList ID="RadioIsShow" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">开放</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>统计代码</td><td><asp:TextBox ID="txtCode" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
