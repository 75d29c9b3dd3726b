<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="myfocus.aspx.cs" Inherits="admin_focus_myfocus" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
焦点图标签向导（myFocus）
<table>
<tr><td>模型：</td><td><asp:DropDownList ID="dropModel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dropModel_SelectedIndexChanged" /></td></tr>
<tr><td>图片字段：</td><td><asp:DropDownList ID="dropPicField" runat="server" /></td></tr>
<tr><td>标题字段：</td><td><asp:DropDownList ID="dropTitle" runat="server" /> 长度 <asp:TextBox ID="txtTitleLength" runat="server" Text="20" /></td></tr>
<tr><td>内容字段：</td><td><asp:DropDownList ID="dropContent" runat="server" /> 长度 <asp:TextBox ID="txtContentLength" runat="server" Text="50" /></td></tr>
<tr><td>链接：</td><td><asp:DropDownList ID="dropLink" runat="server" /> <asp:CheckBox ID="checkTarget" runat="server" Text="新窗口打开" /></td></tr>
<tr><td>信息数：</td><td><asp:TextBox ID="txtInfoNum" runat="server" Text="5" /></td></tr>
<tr><td>风格：</td><td><asp:RadioButtonList ID="focus_pattern" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="mF_fancy" Selected="True">mF_fancy</asp:ListItem><asp:ListItem Value="mF_classicHC">mF_classicHC</asp:ListItem><asp:ListItem Value="mF_YSlider">mF_YSlider</asp:ListItem><asp:ListItem Value="mF_pithy_tb">mF_pithy_tb</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>盒子ID：</td><td><asp:TextBox ID="txtHeZiId" runat="server" Text="myFocus" /> 盒子大小 <asp:TextBox ID="txtHeZiDaXiao" runat="server" Text="450*300" /></td></tr>
<tr><td>切换时间（秒）：</td><td><asp:TextBox ID="txtTime" runat="server" Text="4" /></td></tr>
<tr><td>触发方式：</td><td><asp:RadioButtonList ID="radiotrigger" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="click" Selected="True">点击</asp:ListItem><asp:ListItem Value="mouseover">鼠标经过</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>图片宽 × 高：</td><td><asp:TextBox ID="txtPicWidth" runat="server" Text="450" /> × <asp:TextBox ID="txtPicHeight" runat="server" Text="300" /> 文字高度 <asp:TextBox ID="txtFontHeight" runat="server" Text="30" /></td></tr>
<tr><td>载入画面：</td><td><asp:RadioButtonList ID="radioLoading" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="true" Selected="True">显示</asp:ListItem><asp:ListItem Value="false">不显示</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="插入标签" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
