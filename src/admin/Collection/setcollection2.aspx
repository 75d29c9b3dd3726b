<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setcollection2.aspx.cs" Inherits="admin_Collection_SetCollection2" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>LitItem</td><td><asp:Literal ID="LitItem" runat="server" /></td></tr>
<tr><td>LitItemName</td><td><asp:Literal ID="LitItemName" runat="server" /></td></tr>
<tr><td>txtListBeginCode</td><td><asp:TextBox ID="txtListBeginCode" runat="server" /></td></tr>
<tr><td>txtListEndCode</td><td><asp:TextBox ID="txtListEndCode" runat="server" /></td></tr>
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="测试列表截取" OnClick="Button1_Click" /></td></tr>
<tr><td>txtUrlBeginCode</td><td><asp:TextBox ID="txtUrlBeginCode" runat="server" /></td></tr>
<tr><td>txtUrlEndCode</td><td><asp:TextBox ID="txtUrlEndCode" runat="server" /></td></tr>
<tr><td>Button2</td><td><asp:Button ID="Button2" runat="server" Text="测试链接截取" OnClick="Button2_Click" /></td></tr>
<tr><td>txtLinkOldCode</td><td><asp:TextBox ID="txtLinkOldCode" runat="server" /></td></tr>
<tr><td>txtLinkNewCode</td><td><asp:TextBox ID="txtLinkNewCode" runat="server" /></td></tr>
<tr><td>Tabs0</td><td><div id="Tabs0" runat="server"></div></td></tr>
<tr><td>RadioPageType</td><td><asp:RadioButtonList ID="RadioPageType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">单页</asp:ListItem><asp:ListItem Value="1">下一页链接</asp:ListItem><asp:ListItem Value="2">指定地址（{$ID} 为编号）</asp:ListItem><asp:ListItem Value="3">地址列表</asp:ListItem><asp:ListItem Value="4">分页区域的链接</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtPageCodeUrlBegin</td><td><asp:TextBox ID="txtPageCodeUrlBegin" runat="server" /></td></tr>
<tr><td>PageType2_1</td><td><table><tr id="PageType2_1" runat="server"><td></td></tr></table></td></tr>
<tr><td>txtPageCodeUrlEnd</td><td><asp:TextBox ID="txtPageCodeUrlEnd" runat="server" /></td></tr>
<tr><td>PageType2_2</td><td><table><tr id="PageType2_2" runat="server"><td></td></tr></table></td></tr>
<tr><td>Button5</td><td><asp:Button ID="Button5" runat="server" Text="测试翻页地址" OnClick="Button5_Click" /></td></tr>
<tr><td>PageType2_3</td><td><table><tr id="PageType2_3" runat="server"><td></td></tr></table></td></tr>
<tr><td>txtDesignatedUrl</td><td><asp:TextBox ID="txtDesignatedUrl" runat="server" /></td></tr>
<tr><td>PageType3_1</td><td><table><tr id="PageType3_1" runat="server"><td></td></tr></table></td></tr>
<tr><td>txtScopeBegin</td><td><asp:TextBox ID="txtScopeBegin" runat="server" /></td></tr>
<tr><td>txtScopeEnd</td><td><asp:TextBox ID="txtScopeEnd" runat="server" /></td></tr>
<tr><td>PageType3_2</td><td><table><tr id="PageType3_2" runat="server"><td></td></tr></table></td></tr>
<tr><td>txtUrlList</td><td><asp:TextBox ID="txtUrlList" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>PageType4_1</td><td><table><tr id="PageType4_1" runat="server"><td></td></tr></table></td></tr>
<tr><td>PageType5_1</td><td><table><tr id="PageType5_1" runat="server"><td></td></tr></table></td></tr>
<tr><td>PageType5_2</td><td><table><tr id="PageType5_2" runat="server"><td></td></tr></table></td></tr>
<tr><td>PageType5_3</td><td><table><tr id="PageType5_3" runat="server"><td></td></tr></table></td></tr>
<tr><td>PageType5_4</td><td><table><tr id="PageType5_4" runat="server"><td></td></tr></table></td></tr>
<tr><td>Tabs1</td><td><div id="Tabs1" runat="server"></div></td></tr>
<tr><td><asp:LinkButton ID="LinkButton1" runat="server" Text="获取列表页源代码" OnClick="LinkButton1_Click" /></td><td><asp:HyperLink ID="HyperLink1" runat="server" /></td></tr>
<tr><td>txtHtml</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="15" Columns="100" /></td></tr>
<tr><td>Button3</td><td><asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button4_Click" /></td></tr>
<tr><td>Button4</td><td><asp:Button ID="Button4" runat="server" Text="保存并进入下一步" OnClick="Button4_Click" /></td></tr>
<tr><td>UpdatePanel1</td><td><asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel></td></tr>
<tr><td>LitMsg</td><td><asp:Literal ID="LitMsg" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
