<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetAdmin.aspx.cs" Inherits="admin_user_SetAdmin" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="AdminList.aspx">管理员列表</a> &gt;&gt; 设置管理员
<table>
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /> <asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>确认密码：</td><td><asp:TextBox ID="txtPassWord2" runat="server" TextMode="Password" /></td></tr>
<tr><td>真实姓名：</td><td><asp:TextBox ID="txtTrueName" runat="server" /></td></tr>
<tr><td>电子邮件：</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>管理员组：</td><td><asp:DropDownList ID="DropPowerGroup" runat="server" /></td></tr>
<tr><td>权限：</td><td><asp:RadioButtonList ID="RadIsCustom" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">所在管理员组的权限</asp:ListItem><asp:ListItem Value="True">独立权限</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>添加分组：</td><td><asp:RadioButtonList ID="radAddGroup" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>管理信息：</td><td><asp:RadioButtonList ID="RadIsMyData" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">全部信息</asp:ListItem><asp:ListItem Value="1">只管理自己添加的信息</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>登录后台：</td><td><asp:RadioButtonList ID="IsLogin" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">允许</asp:ListItem><asp:ListItem Value="False">不允许</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>头像：</td><td><asp:TextBox ID="txtPortrait" runat="server" /></td></tr>
<tr><td>性别：</td><td><asp:RadioButtonList ID="RadioSex" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="男" Selected="True">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>生日：</td><td><asp:TextBox ID="txtBirthday" runat="server" /></td></tr>
<tr><td>工号：</td><td><asp:TextBox ID="txtNumber" runat="server" /></td></tr>
<tr><td>工作电话：</td><td><asp:TextBox ID="txtWorkTel" runat="server" /></td></tr>
<tr><td>传真：</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
<tr><td>手机：</td><td><asp:TextBox ID="txtMobile" runat="server" /></td></tr>
<tr><td>地址：</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
<tr><td>邮编：</td><td><asp:TextBox ID="txtZipcode" runat="server" /></td></tr>
<tr><td>学历：</td><td><asp:DropDownList ID="DropEducation" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem>初中</asp:ListItem><asp:ListItem>高中</asp:ListItem><asp:ListItem>中专</asp:ListItem><asp:ListItem>大专</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>硕士</asp:ListItem><asp:ListItem>博士</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>职称：</td><td><asp:TextBox ID="txtPositional" runat="server" /></td></tr>
<tr><td>在职：</td><td><asp:RadioButtonList ID="RadioPost" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">在职</asp:ListItem><asp:ListItem Value="1">离职</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
