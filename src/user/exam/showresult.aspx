<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showresult.aspx.cs" Inherits="user_exam_showresult" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<link id="CssName2" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitItemName" runat="server" />
<asp:Literal ID="LitHtml" runat="server" />
<a href="resultlist.aspx">返回成绩列表</a>
</form>
</body>
</html>
