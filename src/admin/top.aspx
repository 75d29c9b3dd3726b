<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="top.aspx.cs" Inherits="admin_top" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<%
    D.Model.M_Admin admin = new D.BLL.B_Admin().GetLoginModel();
    D.Model.M_PowerGroup group = new D.BLL.B_PowerGroup().GetModel(admin.IsCustomPower ? admin.PowerId : admin.GroupId);
%>
<div id="topLinks">
    <%= Server.HtmlEncode(admin.TrueName) %>
    <a href="info.aspx" target="InfoFrame">后台首页</a>
    <a href="user/UpdateAdminPass.aspx" target="InfoFrame">修改密码</a>
    <a href="iframe/clearcache.aspx" target="InfoFrame">清除缓存</a>
    <a href="skin.aspx?fengge=2" target="_top">时尚版</a>
    <a href="logout.aspx" target="_top">退出登录</a>
</div>
<iframe id="topNav" name="topNav" src="iframe/top_<%= group == null ? 1 : group.IframeId %>.aspx" width="100%" height="30" frameborder="0" scrolling="no"></iframe>
</form>
</body>
</html>
