<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createmenu.aspx.cs" Inherits="admin_weixin_createmenu" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>微信菜单设置</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td colspan="2"><asp:Image ID="P_Go" runat="server" /> 微信菜单（名称为空的不用；有子菜单的一级菜单只显示子菜单）</td></tr>
<tr><td>菜单一名称</td><td><asp:TextBox ID="txtonename" runat="server" /></td></tr>
<tr><td>菜单一类型</td><td><asp:RadioButtonList ID="radoneaction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单一网址或KEY</td><td><asp:TextBox ID="txtonecontent" runat="server" /></td></tr>
<tr><td>菜单一 子菜单1名称</td><td><asp:TextBox ID="txtonesubname1" runat="server" /></td></tr>
<tr><td>菜单一 子菜单1类型</td><td><asp:RadioButtonList ID="radonesubaction1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单一 子菜单1网址或KEY</td><td><asp:TextBox ID="txtonesubcontent1" runat="server" /></td></tr>
<tr><td>菜单一 子菜单2名称</td><td><asp:TextBox ID="txtonesubname2" runat="server" /></td></tr>
<tr><td>菜单一 子菜单2类型</td><td><asp:RadioButtonList ID="radonesubaction2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单一 子菜单2网址或KEY</td><td><asp:TextBox ID="txtonesubcontent2" runat="server" /></td></tr>
<tr><td>菜单一 子菜单3名称</td><td><asp:TextBox ID="txtonesubname3" runat="server" /></td></tr>
<tr><td>菜单一 子菜单3类型</td><td><asp:RadioButtonList ID="radonesubaction3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单一 子菜单3网址或KEY</td><td><asp:TextBox ID="txtonesubcontent3" runat="server" /></td></tr>
<tr><td>菜单一 子菜单4名称</td><td><asp:TextBox ID="txtonesubname4" runat="server" /></td></tr>
<tr><td>菜单一 子菜单4类型</td><td><asp:RadioButtonList ID="radonesubaction4" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单一 子菜单4网址或KEY</td><td><asp:TextBox ID="txtonesubcontent4" runat="server" /></td></tr>
<tr><td>菜单一 子菜单5名称</td><td><asp:TextBox ID="txtonesubname5" runat="server" /></td></tr>
<tr><td>菜单一 子菜单5类型</td><td><asp:RadioButtonList ID="radonesubaction5" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单一 子菜单5网址或KEY</td><td><asp:TextBox ID="txtonesubcontent5" runat="server" /></td></tr>
<tr><td>菜单二名称</td><td><asp:TextBox ID="txttwoname" runat="server" /></td></tr>
<tr><td>菜单二类型</td><td><asp:RadioButtonList ID="radtwoaction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单二网址或KEY</td><td><asp:TextBox ID="txttwocontent" runat="server" /></td></tr>
<tr><td>菜单二 子菜单1名称</td><td><asp:TextBox ID="txttwosubname1" runat="server" /></td></tr>
<tr><td>菜单二 子菜单1类型</td><td><asp:RadioButtonList ID="radtwosubaction1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单二 子菜单1网址或KEY</td><td><asp:TextBox ID="txttwosubcontent1" runat="server" /></td></tr>
<tr><td>菜单二 子菜单2名称</td><td><asp:TextBox ID="txttwosubname2" runat="server" /></td></tr>
<tr><td>菜单二 子菜单2类型</td><td><asp:RadioButtonList ID="radtwosubaction2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单二 子菜单2网址或KEY</td><td><asp:TextBox ID="txttwosubcontent2" runat="server" /></td></tr>
<tr><td>菜单二 子菜单3名称</td><td><asp:TextBox ID="txttwosubname3" runat="server" /></td></tr>
<tr><td>菜单二 子菜单3类型</td><td><asp:RadioButtonList ID="radtwosubaction3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单二 子菜单3网址或KEY</td><td><asp:TextBox ID="txttwosubcontent3" runat="server" /></td></tr>
<tr><td>菜单二 子菜单4名称</td><td><asp:TextBox ID="txttwosubname4" runat="server" /></td></tr>
<tr><td>菜单二 子菜单4类型</td><td><asp:RadioButtonList ID="radtwosubaction4" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单二 子菜单4网址或KEY</td><td><asp:TextBox ID="txttwosubcontent4" runat="server" /></td></tr>
<tr><td>菜单二 子菜单5名称</td><td><asp:TextBox ID="txttwosubname5" runat="server" /></td></tr>
<tr><td>菜单二 子菜单5类型</td><td><asp:RadioButtonList ID="radtwosubaction5" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单二 子菜单5网址或KEY</td><td><asp:TextBox ID="txttwosubcontent5" runat="server" /></td></tr>
<tr><td>菜单三名称</td><td><asp:TextBox ID="txtthreename" runat="server" /></td></tr>
<tr><td>菜单三类型</td><td><asp:RadioButtonList ID="radthreeaction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单三网址或KEY</td><td><asp:TextBox ID="txtthreecontent" runat="server" /></td></tr>
<tr><td>菜单三 子菜单1名称</td><td><asp:TextBox ID="txtthreesubname1" runat="server" /></td></tr>
<tr><td>菜单三 子菜单1类型</td><td><asp:RadioButtonList ID="radthreesubaction1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单三 子菜单1网址或KEY</td><td><asp:TextBox ID="txtthreesubcontent1" runat="server" /></td></tr>
<tr><td>菜单三 子菜单2名称</td><td><asp:TextBox ID="txtthreesubname2" runat="server" /></td></tr>
<tr><td>菜单三 子菜单2类型</td><td><asp:RadioButtonList ID="radthreesubaction2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单三 子菜单2网址或KEY</td><td><asp:TextBox ID="txtthreesubcontent2" runat="server" /></td></tr>
<tr><td>菜单三 子菜单3名称</td><td><asp:TextBox ID="txtthreesubname3" runat="server" /></td></tr>
<tr><td>菜单三 子菜单3类型</td><td><asp:RadioButtonList ID="radthreesubaction3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单三 子菜单3网址或KEY</td><td><asp:TextBox ID="txtthreesubcontent3" runat="server" /></td></tr>
<tr><td>菜单三 子菜单4名称</td><td><asp:TextBox ID="txtthreesubname4" runat="server" /></td></tr>
<tr><td>菜单三 子菜单4类型</td><td><asp:RadioButtonList ID="radthreesubaction4" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单三 子菜单4网址或KEY</td><td><asp:TextBox ID="txtthreesubcontent4" runat="server" /></td></tr>
<tr><td>菜单三 子菜单5名称</td><td><asp:TextBox ID="txtthreesubname5" runat="server" /></td></tr>
<tr><td>菜单三 子菜单5类型</td><td><asp:RadioButtonList ID="radthreesubaction5" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>菜单三 子菜单5网址或KEY</td><td><asp:TextBox ID="txtthreesubcontent5" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存菜单" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="保存并生成微信菜单" OnClick="Button1_Click" />
</form>
</body>
</html>
