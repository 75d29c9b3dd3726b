<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="site.aspx.cs" Inherits="admin_exam_site" %>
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
<tr><td>CheckShowIntegral</td><td><asp:CheckBox ID="CheckShowIntegral" runat="server" /></td></tr>
<tr><td>CheckShowPoint</td><td><asp:CheckBox ID="CheckShowPoint" runat="server" /></td></tr>
<tr><td>ExpandName</td><td><asp:DropDownList ID="ExpandName" runat="server"></asp:DropDownList></td></tr>
<tr><td>IsCreatePage</td><td><asp:RadioButtonList ID="IsCreatePage" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">生成静态页</asp:ListItem><asp:ListItem Value="False" Selected="True">动态页</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Literal1</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>Literal2</td><td><asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RadioTransitionExpandName</td><td><asp:RadioButtonList ID="RadioTransitionExpandName" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>RadioTransitionPage</td><td><asp:RadioButtonList ID="RadioTransitionPage" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">生成</asp:ListItem><asp:ListItem Value="False" Selected="True">不生成</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtAnswerTitle</td><td><asp:TextBox ID="txtAnswerTitle" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtDescription</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtFolder</td><td><asp:TextBox ID="txtFolder" runat="server" /></td></tr>
<tr><td>txtIntegral</td><td><asp:TextBox ID="txtIntegral" runat="server" /></td></tr>
<tr><td>txtKeyWords</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
<tr><td>txtMobileTemplate</td><td><asp:TextBox ID="txtMobileTemplate" runat="server" /></td></tr>
<tr><td>txtMobileTransitionTemplate</td><td><asp:TextBox ID="txtMobileTransitionTemplate" runat="server" /></td></tr>
<tr><td>txtName</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>txtPoint</td><td><asp:TextBox ID="txtPoint" runat="server" /></td></tr>
<tr><td>txtTemplate</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>txtTransitionTemplate</td><td><asp:TextBox ID="txtTransitionTemplate" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
