<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Notice.aspx.cs" Inherits="admin_user_Notice" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<asp:Literal ID="LitJs" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="NoticeList.aspx">公告管理</a> &gt;&gt; 设置公告
<table>
<tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" Columns="60" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /><asp:Literal ID="LitContent" runat="server" /></td></tr>
<tr><td>图片：</td><td><asp:TextBox ID="txtPicPath" runat="server" Columns="60" /></td></tr>
<tr><td>图片二：</td><td><asp:TextBox ID="txtPicPath2" runat="server" Columns="60" /></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="RadState" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">草稿</asp:ListItem><asp:ListItem Value="2">待审核</asp:ListItem><asp:ListItem Value="3" Selected="True">终审通过</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>优先级：</td><td><asp:TextBox ID="txtPriority" runat="server" Text="0" /> 数字越大越靠前</td></tr>
<tr><td>发布人：</td><td><asp:TextBox ID="txtAddUser" runat="server" /></td></tr>
<tr><td>发布时间：</td><td><asp:TextBox ID="txtAddTime" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
