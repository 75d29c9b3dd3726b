<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormInfo.aspx.cs" Inherits="admin_info_FormInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>表单内容页</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="FormInfoList.aspx">表单内容页</a> &gt;&gt; 设置表单内容页
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>表单：</td><td><asp:DropDownList ID="DropTable" runat="server"><asp:ListItem Value="0">请选择表单</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>内容页模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>生成：</td><td><asp:RadioButtonList ID="IsCreateHtml" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">生成静态页</asp:ListItem><asp:ListItem Value="False" Selected="True">不生成</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>目录：</td><td><asp:TextBox ID="txtFolder" runat="server" /></td></tr>
<tr><td>目录方式：</td><td><asp:DropDownList ID="InfoSaveDir" runat="server"><asp:ListItem Value="0">目录/年月日/</asp:ListItem><asp:ListItem Value="1">目录/</asp:ListItem><asp:ListItem Value="2">目录/年月/</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>文件名：</td><td><asp:DropDownList ID="FileUsingType" runat="server"><asp:ListItem Value="0">信息编号</asp:ListItem><asp:ListItem Value="1">时间</asp:ListItem></asp:DropDownList> 扩展名：<asp:DropDownList ID="ExpandName" runat="server" /></td></tr>
</table>
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
</form>
</body>
</html>
