<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetCollectionRule.aspx.cs" Inherits="admin_Collection_SetCollectionRule" %>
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
<tr><td>HyperLink1</td><td><asp:HyperLink ID="HyperLink1" runat="server" /></td></tr>
<tr><td>ListCommon</td><td><asp:ListBox ID="ListCommon" runat="server" SelectionMode="Multiple"><asp:ListItem Value="html">全部HTML标签</asp:ListItem><asp:ListItem Value="a">链接 a</asp:ListItem><asp:ListItem Value="script">脚本 script</asp:ListItem><asp:ListItem Value="style">样式 style</asp:ListItem><asp:ListItem Value="iframe">框架 iframe</asp:ListItem><asp:ListItem Value="object">对象 object</asp:ListItem><asp:ListItem Value="div">div</asp:ListItem><asp:ListItem Value="span">span</asp:ListItem><asp:ListItem Value="font">font</asp:ListItem><asp:ListItem Value="img">图片 img</asp:ListItem><asp:ListItem Value="table">表格 table</asp:ListItem><asp:ListItem Value="p">段落 p</asp:ListItem></asp:ListBox></td></tr>
<tr><td>ListFilter</td><td><asp:ListBox ID="ListFilter" runat="server" SelectionMode="Multiple"></asp:ListBox></td></tr>
<tr><td>LitFieldName</td><td><asp:Literal ID="LitFieldName" runat="server" /></td></tr>
<tr><td>LitItemName</td><td><asp:Literal ID="LitItemName" runat="server" /></td></tr>
<tr><td>Literal1</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>PageType2_1</td><td><asp:Panel ID="PageType2_1" runat="server" /></td></tr>
<tr><td>PageType2_2</td><td><asp:Panel ID="PageType2_2" runat="server" /></td></tr>
<tr><td>PageType2_3</td><td><asp:Panel ID="PageType2_3" runat="server" /></td></tr>
<tr><td>PageType3_1</td><td><asp:Panel ID="PageType3_1" runat="server" /></td></tr>
<tr><td>PageType3_2</td><td><asp:Panel ID="PageType3_2" runat="server" /></td></tr>
<tr><td>PageType4_1</td><td><asp:Panel ID="PageType4_1" runat="server" /></td></tr>
<tr><td>PageType5_1</td><td><asp:Panel ID="PageType5_1" runat="server" /></td></tr>
<tr><td>PageType5_2</td><td><asp:Panel ID="PageType5_2" runat="server" /></td></tr>
<tr><td>PageType5_3</td><td><asp:Panel ID="PageType5_3" runat="server" /></td></tr>
<tr><td>PageType5_4</td><td><asp:Panel ID="PageType5_4" runat="server" /></td></tr>
<tr><td>RadioPageType</td><td><asp:RadioButtonList ID="RadioPageType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">单页</asp:ListItem><asp:ListItem Value="1">下一页链接</asp:ListItem><asp:ListItem Value="2">指定地址（{$ID} 为编号）</asp:ListItem><asp:ListItem Value="3">地址列表</asp:ListItem><asp:ListItem Value="4">分页区域的链接</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Tabs0</td><td><asp:Panel ID="Tabs0" runat="server" /></td></tr>
<tr><td>Tabs1</td><td><asp:Panel ID="Tabs1" runat="server" /></td></tr>
<tr><td>txtDesignatedUrl</td><td><asp:TextBox ID="txtDesignatedUrl" runat="server" /></td></tr>
<tr><td>txtFieldBeginCode</td><td><asp:TextBox ID="txtFieldBeginCode" runat="server" /></td></tr>
<tr><td>txtFieldEndCode</td><td><asp:TextBox ID="txtFieldEndCode" runat="server" /></td></tr>
<tr><td>txtHtml</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="15" Columns="100" /></td></tr>
<tr><td>txtLinkBegin</td><td><asp:TextBox ID="txtLinkBegin" runat="server" /></td></tr>
<tr><td>txtLinkEnd</td><td><asp:TextBox ID="txtLinkEnd" runat="server" /></td></tr>
<tr><td>txtPageCodeUrlBegin</td><td><asp:TextBox ID="txtPageCodeUrlBegin" runat="server" /></td></tr>
<tr><td>txtPageCodeUrlEnd</td><td><asp:TextBox ID="txtPageCodeUrlEnd" runat="server" /></td></tr>
<tr><td>txtPaingBegin</td><td><asp:TextBox ID="txtPaingBegin" runat="server" /></td></tr>
<tr><td>txtPaingEnd</td><td><asp:TextBox ID="txtPaingEnd" runat="server" /></td></tr>
<tr><td>txtScopeBegin</td><td><asp:TextBox ID="txtScopeBegin" runat="server" Text="0" /></td></tr>
<tr><td>txtScopeEnd</td><td><asp:TextBox ID="txtScopeEnd" runat="server" Text="0" /></td></tr>
<tr><td>txtUrlList</td><td><asp:TextBox ID="txtUrlList" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="测试字段截取" OnClick="Button1_Click" /> <asp:Button ID="Button5" runat="server" Text="测试分页地址" OnClick="Button5_Click" /> <asp:Button ID="Button2" runat="server" Text="测试分页区域链接" OnClick="Button2_Click" /> <asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button3_Click" />
</form>
</body>
</html>
