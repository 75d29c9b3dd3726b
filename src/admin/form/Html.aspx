<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Html.aspx.cs" Inherits="admin_form_Html" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>表单调用代码</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<div>标签调用：<asp:TextBox ID="txtLabel" runat="server" Columns="40" /></div>
<div>Ajax调用：<br /><asp:TextBox ID="txtAjax" runat="server" TextMode="MultiLine" Rows="4" Columns="100" /></div>
<div>Html调用：<br /><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="16" Columns="100" /></div>
</form>
</body>
</html>
