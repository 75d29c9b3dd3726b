<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="TextEdit.aspx.cs" Inherits="admin_template_TextEdit" %>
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
编辑模板：<asp:Literal ID="LitPath" runat="server" /><br />
<asp:TextBox ID="txtTemplateContent" runat="server" TextMode="MultiLine" Rows="25" Columns="100" /><br />
<asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
