<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left_1_7.aspx.cs" Inherits="admin_iframe_Left_1_7" %>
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
<dt onclick="ObriLin_Toggle('left_300')">模板管理</dt>
<dd id="left_300"><table><tr><td><img src="/admin/iframe/images/layout.gif" alt="" /> <a href="/admin/template/ProgramList.aspx" target="InfoFrame" onclick="history_add('模板方案', this.href)">模板方案</a> | <a href="/admin/template/SetProgram.aspx" target="InfoFrame" onclick="history_add('添加模板方案', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/page_code.gif" alt="" /> <a href="/admin/template/FolderList.aspx" target="InfoFrame" onclick="history_add('模板文件', this.href)">模板文件</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/template/UploadList.aspx" target="InfoFrame" onclick="history_add('上传文件管理', this.href)">上传文件管理</a></td></tr><tr><td><img src="/admin/iframe/images/world.gif" alt="" /> <a href="/admin/template/onlinemuban.aspx" target="InfoFrame" onclick="history_add('在线模板', this.href)">在线模板</a></td></tr><tr><td><img src="/admin/iframe/images/page_white_get.gif" alt="" /> <a href="/admin/template/downmuban.aspx" target="InfoFrame" onclick="history_add('下载模板', this.href)">下载模板</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
