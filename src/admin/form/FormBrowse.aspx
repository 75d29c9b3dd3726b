<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormBrowse.aspx.cs" Inherits="admin_form_FormBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>预览表单</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<asp:Image ID="P_Go" runat="server" /> 预览表单：<asp:Literal ID="LitFormName" runat="server" />
<asp:Literal ID="Literal1" runat="server" />
</body>
</html>
