<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setpurpose.aspx.cs" Inherits="admin_ad_setpurpose" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="purposeList.aspx">广告特效</a> &gt;&gt; 设置特效
<table>
<tr><td>名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>预览图：</td><td><asp:TextBox ID="txtPic" runat="server" /></td></tr>
<tr><td>图片（每行一张）：</td><td><asp:TextBox ID="txtImage" runat="server" TextMode="MultiLine" Rows="4" /></td></tr>
<tr><td>JS文件：</td><td><asp:TextBox ID="txtPage" runat="server" /> 相对网站根目录，如 /js/purpose/focus.js；不填为 /js/purpose/ID.js</td></tr>
<tr><td>JS代码：</td><td><asp:TextBox ID="txtjsCode" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
<tr><td>HTML代码：</td><td><asp:TextBox ID="txthtmlCode" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
<tr><td>文件编码：</td><td><asp:RadioButtonList ID="RadEncoding" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="utf-8" Selected="True">utf-8</asp:ListItem><asp:ListItem Value="gb2312">gb2312</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" /> <asp:Button ID="Button3" runat="server" Text="保存并生成JS" OnClick="Button2_Click" /></td></tr>
</table>
</form>
</body>
</html>
