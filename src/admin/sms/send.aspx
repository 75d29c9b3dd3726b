<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="send.aspx.cs" Inherits="admin_sms_send" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 发送手机短信
<table>
<tr><td>手机号码（多个以英文逗号分隔）：</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
