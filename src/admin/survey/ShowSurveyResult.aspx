<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowSurveyResult.aspx.cs" Inherits="admin_survey_showsurveyresult" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="surveylist.aspx">问卷调查</a> &gt;&gt; 调查结果
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
