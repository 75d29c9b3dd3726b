<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="site.aspx.cs" Inherits="admin_exam_site" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>考试系统设置</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 考试系统设置
<table>
<tr><td>显示：</td><td><asp:CheckBox ID="CheckShowIntegral" runat="server" Text="显示用户积分" /> <asp:CheckBox ID="CheckShowPoint" runat="server" /></td></tr>
<tr><td>扩展名：</td><td><asp:DropDownList ID="ExpandName" runat="server"></asp:DropDownList></td></tr>
<tr><td>首页：</td><td><asp:RadioButtonList ID="IsCreatePage" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">生成静态页</asp:ListItem><asp:ListItem Value="False" Selected="True">动态页</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>过渡页扩展名：</td><td><asp:RadioButtonList ID="RadioTransitionExpandName" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>过渡页：</td><td><asp:RadioButtonList ID="RadioTransitionPage" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">生成</asp:ListItem><asp:ListItem Value="False" Selected="True">不生成</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>答题页标题：</td><td><asp:TextBox ID="txtAnswerTitle" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>描述：</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>目录：</td><td><asp:TextBox ID="txtFolder" runat="server" /></td></tr>
<tr><td>会员试题审核通过奖励积分：</td><td><asp:TextBox ID="txtIntegral" runat="server" /></td></tr>
<tr><td>关键字：</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
<tr><td>手机模板：</td><td><asp:TextBox ID="txtMobileTemplate" runat="server" /></td></tr>
<tr><td>手机过渡页模板：</td><td><asp:TextBox ID="txtMobileTransitionTemplate" runat="server" /></td></tr>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>会员试题审核通过奖励<asp:Literal ID="Literal1" runat="server" />：</td><td><asp:TextBox ID="txtPoint" runat="server" /> <asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>首页模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>过渡页模板：</td><td><asp:TextBox ID="txtTransitionTemplate" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
