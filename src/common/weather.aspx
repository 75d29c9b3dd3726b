<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weather.aspx.cs" Inherits="common_Weather" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>天气</title>
</head>
<body>
<form id="form1" runat="server">
<div id="weather"></div>
<script type="text/javascript">document.getElementById("weather").innerHTML = D.BLL.B_Weather.GetHtml(<%= Id %>).value;</script>
</form>
</body>
</html>
