<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HtmlEdit.aspx.cs" Inherits="admin_template_HtmlEdit" %>
<%@ Register Src="~/common/HtmlEditor.ascx" TagName="HtmlEditor" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>可视化编辑模板</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<asp:Literal ID="LitJs" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<div>模板文件：<asp:Literal ID="LitPath" runat="server" /></div>
<uc1:HtmlEditor ID="HtmlEditor1" runat="server" />
<div><asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="Button1_Click" /></div>
</form>
</body>
</html>
