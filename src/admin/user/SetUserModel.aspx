<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetUserModel.aspx.cs" Inherits="admin_user_SetUserModel" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="UserModelList.aspx">会员模型管理</a> &gt;&gt; 设置会员模型
<table>
<tr><td>模型名称：</td><td><asp:TextBox ID="txtModelName" runat="server" /></td></tr>
<tr><td>表名：</td><td><asp:TextBox ID="txtTabelName_1" runat="server" Text="D_User_" ReadOnly="true" Columns="7" /><asp:TextBox ID="txtTableName" runat="server" /> 字母、数字</td></tr>
<tr><td>模型说明：</td><td><asp:TextBox ID="txtModelDesc" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>注册需审核：</td><td><asp:RadioButtonList ID="txtIsValidate" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>允许注册：</td><td><asp:RadioButtonList ID="IsReg" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>录入代码：</td><td><asp:RadioButtonList ID="IsHtml" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True">人工维护</asp:ListItem><asp:ListItem Value="False" Selected="True">随字段自动生成</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>用户后台模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" Columns="50" /></td></tr>
<tr><td>管理员后台模板：</td><td><asp:TextBox ID="txtAdminTemplate" runat="server" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
