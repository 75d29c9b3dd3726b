<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left_1_11.aspx.cs" Inherits="admin_iframe_Left_1_11" %>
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
<dt onclick="ObriLin_Toggle('left_600')">Excel导入</dt>
<dd id="left_600"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/excel/ImportList.aspx" target="InfoFrame" onclick="history_add('Excel导入', this.href)">Excel导入</a> | <a href="/admin/excel/SetImport.aspx" target="InfoFrame" onclick="history_add('添加Excel导入', this.href)">添加</a></td></tr></table></dd>
</dl>
<dl>
<dt onclick="ObriLin_Toggle('left_1000')">采集管理</dt>
<dd id="left_1000"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/collection/CollectionList.aspx" target="InfoFrame" onclick="history_add('采集项目', this.href)">采集项目</a> | <a href="/admin/collection/SetCollection.aspx" target="InfoFrame" onclick="history_add('添加采集项目', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/collection/collectionclass.aspx" target="InfoFrame" onclick="history_add('添加采集分类', this.href)">采集分类</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/collection/CollectionFilterList.aspx" target="InfoFrame" onclick="history_add('采集过滤', this.href)">采集过滤</a> | <a href="/admin/collection/SetCollectionFilter.aspx" target="InfoFrame" onclick="history_add('添加采集过滤', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/collection/listdata.aspx" target="InfoFrame" onclick="history_add('采集列表数据', this.href)">列表数据</a> | <a href="/admin/collection/setlistdata.aspx" target="InfoFrame" onclick="history_add('添加列表数据', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/collection/Collection.aspx" target="InfoFrame" onclick="history_add('查看采集进度', this.href)">采集进度</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/collection/CollectionHistoryList.aspx" target="InfoFrame" onclick="history_add('采集历史记录', this.href)">采集历史</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
