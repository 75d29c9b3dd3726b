<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left_1_5.aspx.cs" Inherits="admin_iframe_Left_1_5" %>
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
<dt onclick="ObriLin_Toggle('left_800')">信息管理</dt>
<dd id="left_800"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/InfoList.aspx?ModelId=1" target="InfoFrame" onclick="history_add('信息管理', this.href)">信息管理</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/SinglePageList.aspx" target="InfoFrame" onclick="history_add('单页管理', this.href)">单页管理</a> | <a href="/admin/info/SetSinglePage.aspx" target="InfoFrame" onclick="history_add('添加单页', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/SinglePageClass.aspx" target="InfoFrame" onclick="history_add('单页分类', this.href)">单页分类</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/SetSingleInfo.aspx" target="InfoFrame" onclick="history_add('单个内容', this.href)">单个内容</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/CommentList.aspx" target="InfoFrame" onclick="history_add('评论管理', this.href)">评论管理</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/PowerInfoList.aspx" target="InfoFrame" onclick="history_add('信息权限', this.href)">信息权限</a> | <a href="/admin/info/SetPowerInfo.aspx" target="InfoFrame" onclick="history_add('添加信息权限', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/FormInfoList.aspx" target="InfoFrame" onclick="history_add('表单内容页', this.href)">表单内容页</a> | <a href="/admin/info/FormInfo.aspx" target="InfoFrame" onclick="history_add('添加表单内容页', this.href)">添加</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
