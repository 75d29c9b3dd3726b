<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createsearch.aspx.cs" Inherits="admin_ask_createsearch" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>生成问答查询文件</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 生成问答查询文件
<asp:Button ID="Button1" runat="server" Text="生成查询文件" OnClick="Button1_Click" />
</form>
</body>
</html>
