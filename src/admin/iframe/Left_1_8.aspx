<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left_1_8.aspx.cs" Inherits="admin_iframe_Left_1_8" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<dl>
<dt onclick="ObriLin_Toggle('left_1200')">会员管理</dt>
<dd id="left_1200"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/NoticeList.aspx" target="InfoFrame" onclick="history_add('会员公告', this.href)">会员公告</a> | <a href="/admin/user/Notice.aspx" target="InfoFrame" onclick="history_add('添加公告', this.href)">添加</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
