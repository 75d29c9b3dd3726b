<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="SetExamStyle.aspx.cs" Inherits="admin_exam_SetExamStyle" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 试卷样式
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>所属分类：</td><td><asp:DropDownList ID="StyleClass" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>样式用途：</td><td><asp:RadioButtonList ID="RadUsType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">试卷列表</asp:ListItem><asp:ListItem Value="2">试卷分类导航</asp:ListItem><asp:ListItem Value="3">终级分类导航</asp:ListItem><asp:ListItem Value="4">试卷内容</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />会员点数名称：<asp:Literal ID="LitPoint" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" /></td></tr>
</table>
</form>
</body>
</html>
