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
<dt onclick="ObriLin_Toggle('left_200')">栏目专题</dt>
<dd id="left_200"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/column/ColumnList.aspx" target="InfoFrame" onclick="history_add('栏目管理', this.href)">栏目管理</a> | <a href="/admin/column/SetColumn.aspx" target="InfoFrame" onclick="history_add('添加栏目', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/column/BatchColumn.aspx" target="InfoFrame" onclick="history_add('批量添加栏目', this.href)">批量添加栏目</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/column/BatchUpdateColumn.aspx" target="InfoFrame" onclick="history_add('批量设置栏目', this.href)">批量设置栏目</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/column/BatchMoveColumn.aspx" target="InfoFrame" onclick="history_add('批量移动栏目', this.href)">批量移动栏目</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/column/Revert.aspx" target="InfoFrame" onclick="history_add('栏目回收站', this.href)">栏目回收站</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/special/specialList.aspx" target="InfoFrame" onclick="history_add('专题管理', this.href)">专题管理</a> | <a href="/admin/Special/SetSpecial.aspx" target="InfoFrame" onclick="history_add('添加专题', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/special/style.aspx" target="InfoFrame" onclick="history_add('添加专题样式', this.href)">专题样式</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/special/CreateSpecial.aspx" target="InfoFrame" onclick="history_add('生成专题', this.href)">生成专题</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
