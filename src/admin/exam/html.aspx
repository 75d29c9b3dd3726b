<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="html.aspx.cs" Inherits="admin_exam_html" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
试卷的 HTML 表单（提交到 common/examform.aspx 评分）：<br />
<asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="20" Columns="100" />
</form>
</body>
</html>
