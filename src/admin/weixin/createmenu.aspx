<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createmenu.aspx.cs" Inherits="admin_weixin_createmenu" %>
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
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>radoneaction</td><td><asp:RadioButtonList ID="radoneaction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radonesubaction1</td><td><asp:RadioButtonList ID="radonesubaction1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radonesubaction2</td><td><asp:RadioButtonList ID="radonesubaction2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radonesubaction3</td><td><asp:RadioButtonList ID="radonesubaction3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radonesubaction4</td><td><asp:RadioButtonList ID="radonesubaction4" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radonesubaction5</td><td><asp:RadioButtonList ID="radonesubaction5" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radthreeaction</td><td><asp:RadioButtonList ID="radthreeaction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radthreesubaction1</td><td><asp:RadioButtonList ID="radthreesubaction1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radthreesubaction2</td><td><asp:RadioButtonList ID="radthreesubaction2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radthreesubaction3</td><td><asp:RadioButtonList ID="radthreesubaction3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radthreesubaction4</td><td><asp:RadioButtonList ID="radthreesubaction4" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radthreesubaction5</td><td><asp:RadioButtonList ID="radthreesubaction5" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radtwoaction</td><td><asp:RadioButtonList ID="radtwoaction" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radtwosubaction1</td><td><asp:RadioButtonList ID="radtwosubaction1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radtwosubaction2</td><td><asp:RadioButtonList ID="radtwosubaction2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radtwosubaction3</td><td><asp:RadioButtonList ID="radtwosubaction3" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radtwosubaction4</td><td><asp:RadioButtonList ID="radtwosubaction4" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radtwosubaction5</td><td><asp:RadioButtonList ID="radtwosubaction5" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="view">网址</asp:ListItem><asp:ListItem Value="click">事件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtonecontent</td><td><asp:TextBox ID="txtonecontent" runat="server" /></td></tr>
<tr><td>txtonename</td><td><asp:TextBox ID="txtonename" runat="server" /></td></tr>
<tr><td>txtonesubcontent1</td><td><asp:TextBox ID="txtonesubcontent1" runat="server" /></td></tr>
<tr><td>txtonesubcontent2</td><td><asp:TextBox ID="txtonesubcontent2" runat="server" /></td></tr>
<tr><td>txtonesubcontent3</td><td><asp:TextBox ID="txtonesubcontent3" runat="server" /></td></tr>
<tr><td>txtonesubcontent4</td><td><asp:TextBox ID="txtonesubcontent4" runat="server" /></td></tr>
<tr><td>txtonesubcontent5</td><td><asp:TextBox ID="txtonesubcontent5" runat="server" /></td></tr>
<tr><td>txtonesubname1</td><td><asp:TextBox ID="txtonesubname1" runat="server" /></td></tr>
<tr><td>txtonesubname2</td><td><asp:TextBox ID="txtonesubname2" runat="server" /></td></tr>
<tr><td>txtonesubname3</td><td><asp:TextBox ID="txtonesubname3" runat="server" /></td></tr>
<tr><td>txtonesubname4</td><td><asp:TextBox ID="txtonesubname4" runat="server" /></td></tr>
<tr><td>txtonesubname5</td><td><asp:TextBox ID="txtonesubname5" runat="server" /></td></tr>
<tr><td>txtthreecontent</td><td><asp:TextBox ID="txtthreecontent" runat="server" /></td></tr>
<tr><td>txtthreename</td><td><asp:TextBox ID="txtthreename" runat="server" /></td></tr>
<tr><td>txtthreesubcontent1</td><td><asp:TextBox ID="txtthreesubcontent1" runat="server" /></td></tr>
<tr><td>txtthreesubcontent2</td><td><asp:TextBox ID="txtthreesubcontent2" runat="server" /></td></tr>
<tr><td>txtthreesubcontent3</td><td><asp:TextBox ID="txtthreesubcontent3" runat="server" /></td></tr>
<tr><td>txtthreesubcontent4</td><td><asp:TextBox ID="txtthreesubcontent4" runat="server" /></td></tr>
<tr><td>txtthreesubcontent5</td><td><asp:TextBox ID="txtthreesubcontent5" runat="server" /></td></tr>
<tr><td>txtthreesubname1</td><td><asp:TextBox ID="txtthreesubname1" runat="server" /></td></tr>
<tr><td>txtthreesubname2</td><td><asp:TextBox ID="txtthreesubname2" runat="server" /></td></tr>
<tr><td>txtthreesubname3</td><td><asp:TextBox ID="txtthreesubname3" runat="server" /></td></tr>
<tr><td>txtthreesubname4</td><td><asp:TextBox ID="txtthreesubname4" runat="server" /></td></tr>
<tr><td>txtthreesubname5</td><td><asp:TextBox ID="txtthreesubname5" runat="server" /></td></tr>
<tr><td>txttwocontent</td><td><asp:TextBox ID="txttwocontent" runat="server" /></td></tr>
<tr><td>txttwoname</td><td><asp:TextBox ID="txttwoname" runat="server" /></td></tr>
<tr><td>txttwosubcontent1</td><td><asp:TextBox ID="txttwosubcontent1" runat="server" /></td></tr>
<tr><td>txttwosubcontent2</td><td><asp:TextBox ID="txttwosubcontent2" runat="server" /></td></tr>
<tr><td>txttwosubcontent3</td><td><asp:TextBox ID="txttwosubcontent3" runat="server" /></td></tr>
<tr><td>txttwosubcontent4</td><td><asp:TextBox ID="txttwosubcontent4" runat="server" /></td></tr>
<tr><td>txttwosubcontent5</td><td><asp:TextBox ID="txttwosubcontent5" runat="server" /></td></tr>
<tr><td>txttwosubname1</td><td><asp:TextBox ID="txttwosubname1" runat="server" /></td></tr>
<tr><td>txttwosubname2</td><td><asp:TextBox ID="txttwosubname2" runat="server" /></td></tr>
<tr><td>txttwosubname3</td><td><asp:TextBox ID="txttwosubname3" runat="server" /></td></tr>
<tr><td>txttwosubname4</td><td><asp:TextBox ID="txttwosubname4" runat="server" /></td></tr>
<tr><td>txttwosubname5</td><td><asp:TextBox ID="txttwosubname5" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存菜单" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="保存并生成微信菜单" OnClick="Button1_Click" />
</form>
</body>
</html>
