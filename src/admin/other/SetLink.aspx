<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetLink.aspx.cs" Inherits="admin_other_SetLink" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="LinkList.aspx">友情链接</a> &gt;&gt; 设置友情链接
<table>
<tr><td>网站名称：</td><td><asp:TextBox ID="txtSiteName" runat="server" /></td></tr>
<tr><td>网址：</td><td><asp:TextBox ID="txtUrl" runat="server" /></td></tr>
<tr><td>简介：</td><td><asp:TextBox ID="txtInfo" runat="server" TextMode="MultiLine" Rows="4" /></td></tr>
<tr><td>权重：</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td>类型：</td><td><asp:RadioButtonList ID="RadLinktype" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">文字</asp:ListItem><asp:ListItem Value="2">图片</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Logo地址：</td><td><asp:TextBox ID="txtLogoUrl" runat="server" /><asp:TextBox ID="FilePicPath" runat="server" Text="link|0" style="display:none" /></td></tr>
<tr><td>推荐：</td><td><asp:RadioButtonList ID="IsRecommend" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="RadStatus" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">提交申请</asp:ListItem><asp:ListItem Value="2">审核中</asp:ListItem><asp:ListItem Value="3" Selected="True">正常</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
