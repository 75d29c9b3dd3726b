<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showanswer.aspx.cs" Inherits="user_exam_showanswer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Literal ID="LitQuestion" runat="server" /></div>
<div>答案：<asp:TextBox ID="txtAnswer" runat="server" TextMode="MultiLine" ReadOnly="true" /></div>
</form>
</body>
</html>
