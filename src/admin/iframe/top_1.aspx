<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="top_1.aspx.cs" Inherits="admin_iframe_top_1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<ul id="topNav">
<li><a href="/admin/iframe/Left_1_4.aspx" target="LeftFrame">系统设置</a></li>
<li><a href="/admin/iframe/Left_1_5.aspx" target="LeftFrame">内容管理</a></li>
<li><a href="/admin/iframe/Left_1_6.aspx" target="LeftFrame">模型管理</a></li>
<li><a href="/admin/iframe/Left_1_7.aspx" target="LeftFrame">模板管理</a></li>
<li><a href="/admin/iframe/Left_1_8.aspx" target="LeftFrame">会员管理</a></li>
<li><a href="/admin/iframe/Left_1_9.aspx" target="LeftFrame">生成发布</a></li>
<li><a href="/admin/iframe/Left_1_10.aspx" target="LeftFrame">商城管理</a></li>
<li><a href="/admin/iframe/Left_1_11.aspx" target="LeftFrame">扩展功能</a></li>
</ul>
</form>
</body>
</html>
