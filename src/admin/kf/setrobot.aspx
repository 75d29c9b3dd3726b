<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="setrobot.aspx.cs" Inherits="admin_kf_setrobot" %>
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
<asp:Image ID="P_Go" runat="server" /> 机器人问答
<table>
<tr><td>问题（关键词）</td><td><asp:TextBox ID="txtTitle" runat="server" Width="400" /></td></tr>
<tr><td>回答</td><td><asp:TextBox ID="ObriLin_Content" runat="server" TextMode="MultiLine" /><asp:Literal ID="LitContent" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
