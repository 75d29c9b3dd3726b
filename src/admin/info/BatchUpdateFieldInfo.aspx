<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="BatchUpdateFieldInfo.aspx.cs" Inherits="admin_info_BatchUpdateFieldInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>批量修改</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; 批量替换
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>信息编号：</td><td><asp:TextBox ID="txtInfoId" runat="server" Columns="60" /></td></tr>
<tr><td>字段：</td><td><asp:RadioButtonList ID="RadioField" runat="server" RepeatDirection="Horizontal" RepeatColumns="8" OnSelectedIndexChanged="RadioField_SelectedIndexChanged" AutoPostBack="true"></asp:RadioButtonList></td></tr>
<tr><td>内容示例：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="6" Columns="80" /></td></tr>
<tr><td>查找（正则表达式）：</td><td><asp:TextBox ID="txtEndCode" runat="server" Columns="60" /></td></tr>
<tr><td>替换为：</td><td><asp:TextBox ID="txtReplace" runat="server" Columns="60" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="替换" OnClick="Button1_Click" />
</form>
</body>
</html>
