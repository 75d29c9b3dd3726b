<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetSitemap.aspx.cs" Inherits="admin_sitemap_SetSitemap" %>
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
<tr><td>DataList1</td><td><asp:DataList ID="DataList1" runat="server" RepeatColumns="4"><ItemTemplate><%# Eval("Alias") %>：{D_F_<%# Eval("Name") %>}</ItemTemplate></asp:DataList></td></tr>
<tr><td>DropDownList1</td><td><asp:DropDownList ID="DropDownList1" runat="server" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">请选择模型</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>LitCode</td><td><asp:Literal ID="LitCode" runat="server" /></td></tr>
<tr><td>LitxmlEnd</td><td><asp:Literal ID="LitxmlEnd" runat="server" /></td></tr>
<tr><td>LitxmlStart</td><td><asp:Literal ID="LitxmlStart" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RadType</td><td><asp:RadioButtonList ID="RadType" runat="server" RepeatDirection="Horizontal" OnSelectedIndexChanged="RadType_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="google" Selected="True">Google</asp:ListItem><asp:ListItem Value="baidu">百度</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtContent</td><td><asp:TextBox ID="txtContent" runat="server" /></td></tr>
<tr><td>txtFileName</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
<tr><td>txtInfoNum</td><td><asp:TextBox ID="txtInfoNum" runat="server" /></td></tr>
<tr><td>txtName</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>txtPath</td><td><asp:TextBox ID="txtPath" runat="server" /></td></tr>
<tr><td>txtXML</td><td><asp:TextBox ID="txtXML" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="保存并生成" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
