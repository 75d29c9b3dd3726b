<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fashionicon.aspx.cs" Inherits="admin_iframe_fashionicon" %>
<!DOCTYPE html>
<html>
<head><title>选择图标</title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<ul>
<% foreach (string fa in new string[] { "fa-cog", "fa-user", "fa-users", "fa-lock", "fa-file-text", "fa-cubes", "fa-code", "fa-refresh", "fa-shopping-cart", "fa-puzzle-piece", "fa-home", "fa-list", "fa-folder", "fa-picture-o", "fa-envelope", "fa-bar-chart", "fa-database", "fa-globe" }) { %>
    <li><a href="javascript:" onclick="ObriLin_SetOpener('<%= Server.HtmlEncode(ControlId) %>', '<%= fa %>'); window.close();"><i class="fa <%= fa %>"></i> <%= fa %></a></li>
<% } %>
</ul>
</body>
</html>
