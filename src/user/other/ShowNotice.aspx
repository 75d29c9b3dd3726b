<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowNotice.aspx.cs" Inherits="user_other_ShowNotice" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>网站公告</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="NoticeList.aspx">网站公告</a>
<h3><asp:Literal ID="LitTitle" runat="server" /></h3>
<div><asp:Literal ID="LitAddUser" runat="server" /><asp:Literal ID="LitAddTime" runat="server" /></div>
<div><asp:Literal ID="LitContent" runat="server" /></div>
</form>
</body>
</html>
