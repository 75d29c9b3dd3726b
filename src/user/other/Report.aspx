<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Report.aspx.cs" Inherits="user_other_Report" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>举报错误信息</title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 举报错误信息
<table>
<tr><td>出错页面</td><td><asp:TextBox ID="txtUrl" runat="server" /></td></tr>
<tr><td>错误描述</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="举报" OnClick="Button1_Click" />
</form>
</body>
</html>
