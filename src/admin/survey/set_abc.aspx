<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="set_abc.aspx.cs" Inherits="admin_survey_set_abc" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="LitSurveyName" runat="server" />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
