<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sendmailMore.aspx.cs" Inherits="admin_other_SendMailMore" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="LitJs" runat="server" />
<asp:Image ID="P_Go" runat="server" /> <a href="SendMail.aspx">发送邮件</a> &gt;&gt; 批量发送邮件
<table>
<tr><td>收件人：</td><td><asp:TextBox ID="txtToMail" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /><br />每行一个或用逗号分开
 <asp:CheckBox ID="SaveEamilAddress" runat="server" Text="保存邮件地址" /></td></tr>
<tr><td>主题：</td><td><asp:TextBox ID="txtSubject" runat="server" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><asp:Literal ID="LitContent" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
