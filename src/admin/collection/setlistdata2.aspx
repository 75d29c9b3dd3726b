<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setlistdata2.aspx.cs" Inherits="admin_collection_setlistdata2" %>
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
<tr><td>LitItem</td><td><asp:Literal ID="LitItem" runat="server" /></td></tr>
<tr><td>LitItemName</td><td><asp:Literal ID="LitItemName" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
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
<tr><td>txtHtml</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="15" Columns="100" /></td></tr>
<tr><td>txtJianGeCode</td><td><asp:TextBox ID="txtJianGeCode" runat="server" /></td></tr>
<tr><td>txtListBeginCode</td><td><asp:TextBox ID="txtListBeginCode" runat="server" /></td></tr>
<tr><td>txtListEndCode</td><td><asp:TextBox ID="txtListEndCode" runat="server" /></td></tr>
<tr><td>txtPageCodeUrlBegin</td><td><asp:TextBox ID="txtPageCodeUrlBegin" runat="server" /></td></tr>
<tr><td>txtPageCodeUrlEnd</td><td><asp:TextBox ID="txtPageCodeUrlEnd" runat="server" /></td></tr>
<tr><td>txtRowBeginCode</td><td><asp:TextBox ID="txtRowBeginCode" runat="server" /></td></tr>
<tr><td>txtRowEndCode</td><td><asp:TextBox ID="txtRowEndCode" runat="server" /></td></tr>
<tr><td>txtScopeBegin</td><td><asp:TextBox ID="txtScopeBegin" runat="server" /></td></tr>
<tr><td>txtScopeEnd</td><td><asp:TextBox ID="txtScopeEnd" runat="server" /></td></tr>
<tr><td>txtUrlList</td><td><asp:TextBox ID="txtUrlList" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="测试列表截取" OnClick="Button1_Click" /> <asp:Button ID="Button6" runat="server" Text="测试行" OnClick="Button6_Click" /> <asp:Button ID="Button2" runat="server" Text="测试间隔" OnClick="Button2_Click" /> <asp:Button ID="Button5" runat="server" Text="测试翻页地址" OnClick="Button5_Click" /> <asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button4_Click" /> <asp:Button ID="Button4" runat="server" Text="保存并进入下一步" OnClick="Button4_Click" />
</form>
</body>
</html>
