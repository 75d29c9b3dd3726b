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
<dl>
<dt onclick="ObriLin_Toggle('left_1100')">广告管理</dt>
<dd id="left_1100"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/ad/adzonelist.aspx" target="InfoFrame" onclick="history_add('广告位管理', this.href)">广告位管理</a> | <a href="/admin/ad/setadzone.aspx" target="InfoFrame" onclick="history_add('添加广告位', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/ad/adClass.aspx" target="InfoFrame" onclick="history_add('添加广告类别', this.href)">广告类别</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/ad/purposeList.aspx" target="InfoFrame" onclick="history_add('广告特效', this.href)">广告特效</a> | <a href="/admin/ad/setpurpose.aspx" target="InfoFrame" onclick="history_add('添加广告特效', this.href)">添加</a></td></tr></table></dd>
</dl>
<dl>
<dt onclick="ObriLin_Toggle('left_1110')">系统工具</dt>
<dd id="left_1110"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/other/ExecuteSql.aspx" target="InfoFrame" onclick="history_add('执行SQL', this.href)">执行SQL</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/other/BackUpSQLServer.aspx" target="InfoFrame" onclick="history_add('备份数据库', this.href)">备份数据库</a> | <a href="/admin/other/RestoreSQLServer.aspx" target="InfoFrame" onclick="history_add('还原数据库', this.href)">还原</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/other/ChangeDatabase.aspx" target="InfoFrame" onclick="history_add('更改数据库连接', this.href)">更改数据库连接</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/other/SendMail.aspx" target="InfoFrame" onclick="history_add('发送邮件', this.href)">发送邮件</a> | <a href="/admin/other/sendmailMore.aspx" target="InfoFrame" onclick="history_add('批量发送邮件', this.href)">批量</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/other/emaillist.aspx" target="InfoFrame" onclick="history_add('发信邮箱', this.href)">发信邮箱</a> | <a href="/admin/other/setmail.aspx" target="InfoFrame" onclick="history_add('添加发信邮箱', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/other/weatherlist.aspx" target="InfoFrame" onclick="history_add('天气', this.href)">天气</a> | <a href="/admin/other/Setweather.aspx" target="InfoFrame" onclick="history_add('添加天气', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/other/setservice.aspx" target="InfoFrame" onclick="history_add('客服中心', this.href)">客服中心</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/other/pagelogger.aspx" target="InfoFrame" onclick="history_add('页面日志', this.href)">页面日志</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/other/upgrade.aspx" target="InfoFrame" onclick="history_add('在线升级', this.href)">在线升级</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
