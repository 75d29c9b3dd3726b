<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PlaySong.aspx.cs" Inherits="PlaySong" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>试听音乐</title>
<script type="text/javascript" src="js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="PlayList"></div>
</form>
</body>
</html>
