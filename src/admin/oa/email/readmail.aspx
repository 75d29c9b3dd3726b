<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="readmail.aspx.cs" Inherits="admin_oa_email_readmail" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="receive.aspx">收件箱</a> &gt;&gt; 阅读邮件 <asp:Literal ID="LitRe" runat="server" />
<table>
<tr><td>标题：</td><td><asp:Literal ID="LitTitle" runat="server" /></td></tr>
<tr><td>发件人：</td><td><asp:Literal ID="LitSendName" runat="server" /></td></tr>
<tr><td>时间：</td><td><asp:Literal ID="LitSendTime" runat="server" /></td></tr>
<tr><td>内容：</td><td><asp:Literal ID="LitContent" runat="server" /></td></tr>
<tr><td>附件：</td><td><asp:Literal ID="LitFile" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
