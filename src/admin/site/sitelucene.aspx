<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sitelucene.aspx.cs" Inherits="admin_site_sitelucene" %>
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
<tr><td>DropPager</td><td><asp:DropDownList ID="DropPager" runat="server"></asp:DropDownList></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RadAspxcs</td><td><asp:RadioButtonList ID="RadAspxcs" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">.aspx</asp:ListItem><asp:ListItem Value="1">.aspx + .cs</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RepModel</td><td><asp:Repeater ID="RepModel" runat="server" OnItemDataBound="RepModel_ItemDataBound"><ItemTemplate><asp:Literal ID="LitModelId" runat="server" Text='<%# Eval("ModelId") %>' Visible="false" /><asp:CheckBox ID="CheckOpen" runat="server" Text='<%# Eval("ModelName") %>' /> 标题：<asp:DropDownList ID="dropTitle" runat="server" /> 内容：<asp:DropDownList ID="dropContent" runat="server" /> URL：<asp:DropDownList ID="dropURL" runat="server"><asp:ListItem Value="">默认</asp:ListItem></asp:DropDownList> 图片：<asp:DropDownList ID="dropPic" runat="server"><asp:ListItem Value="">无</asp:ListItem></asp:DropDownList> 条件：<asp:TextBox ID="txtwhere" runat="server" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>txtCssName</td><td><asp:TextBox ID="txtCssName" runat="server" /></td></tr>
<tr><td>txtFileName</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
<tr><td>txtFilePath</td><td><asp:TextBox ID="txtFilePath" runat="server" /></td></tr>
<tr><td>txtIndexPath</td><td><asp:TextBox ID="txtIndexPath" runat="server" /></td></tr>
<tr><td>txtItemHtml</td><td><asp:TextBox ID="txtItemHtml" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>txtPageSize</td><td><asp:TextBox ID="txtPageSize" runat="server" /></td></tr>
<tr><td>txtTemplate</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button10" runat="server" Text="保存设置" OnClick="Button10_Click" /> <asp:Button ID="Button17" runat="server" Text="保存并生成查询页" OnClick="Button10_Click" /> <a href="createluceneindex.aspx">创建索引</a></td></tr>
</table>
</form>
</body>
</html>
