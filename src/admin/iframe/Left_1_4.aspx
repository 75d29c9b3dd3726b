<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left_1_4.aspx.cs" Inherits="admin_iframe_Left_1_4" %>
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
<dt onclick="ObriLin_Toggle('left_2')">管理员</dt>
<dd id="left_2"><table><tr><td><img src="/admin/iframe/images/user.gif" alt="" /> <a href="/admin/user/AdminList.aspx" target="InfoFrame" onclick="history_add('管理员列表', this.href)">管理员列表</a> | <a href="/admin/user/SetAdmin.aspx" target="InfoFrame" onclick="history_add('添加管理员', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/user_green.gif" alt="" /> <a href="/admin/user/PowerGroupList.aspx" target="InfoFrame" onclick="history_add('管理员组', this.href)">管理员组</a> | <a href="/admin/user/PowerGroup.aspx" target="InfoFrame" onclick="history_add('添加管理员组', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/key.gif" alt="" /> <a href="/admin/user/UpdateAdminPass.aspx" target="InfoFrame" onclick="history_add('修改密码', this.href)">修改密码</a></td></tr><tr><td><img src="/admin/iframe/images/Report.gif" alt="" /> <a href="/admin/user/AdminLogList.aspx" target="InfoFrame" onclick="history_add('管理员日志', this.href)">管理员日志</a></td></tr><tr><td><img src="/admin/iframe/images/Report.gif" alt="" /> <a href="/admin/user/LogList.aspx" target="InfoFrame" onclick="history_add('会员日志', this.href)">会员日志</a></td></tr></table></dd>
</dl>
<dl>
<dt onclick="ObriLin_Toggle('left_3')">系统安全</dt>
<dd id="left_3"><table><tr><td><img src="/admin/iframe/images/world.gif" alt="" /> <a href="/admin/other/AdminIpLimitList.aspx" target="InfoFrame" onclick="history_add('后台IP限制', this.href)">后台IP限制</a> | <a href="/admin/other/SetAdminIpLimit.aspx" target="InfoFrame" onclick="history_add('添加IP限制', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/layout_content.gif" alt="" /> <a href="/admin/iframe/ProgramList.aspx" target="InfoFrame" onclick="history_add('后台布局方案', this.href)">后台布局方案</a></td></tr><tr><td><img src="/admin/iframe/images/database_refresh.gif" alt="" /> <a href="/admin/iframe/clearcache.aspx" target="InfoFrame">清除缓存</a></td></tr></table></dd>
</dl>
<dl>
<dt onclick="ObriLin_Toggle('left_100')">网站设置</dt>
<dd id="left_100"><table><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/site/siteinfo.aspx" target="InfoFrame" onclick="history_add('网站参数', this.href)">网站参数</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/site/SiteUser.aspx" target="InfoFrame" onclick="history_add('会员参数', this.href)">会员参数</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/site/siteshop.aspx" target="InfoFrame" onclick="history_add('商店参数', this.href)">商店参数</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/site/siteTitle.aspx" target="InfoFrame" onclick="history_add('提示内容', this.href)">提示内容</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/site/sitelucene.aspx" target="InfoFrame" onclick="history_add('全文检索', this.href)">全文检索</a> | <a href="/admin/site/createluceneindex.aspx" target="InfoFrame" onclick="history_add('创建索引', this.href)">创建索引</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/site/ExportSite.aspx" target="InfoFrame" onclick="history_add('站点导出', this.href)">站点导出</a> | <a href="/admin/site/InSite.aspx" target="InfoFrame" onclick="history_add('导入', this.href)">导入</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/site/createdefault.aspx" target="InfoFrame" onclick="history_add('后台首页', this.href)">后台首页</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/siteweb/sitelist.aspx" target="InfoFrame" onclick="history_add('子站点', this.href)">子站点</a> | <a href="/admin/siteweb/setsite.aspx" target="InfoFrame" onclick="history_add('添加', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/page.gif" alt="" /> <a href="/admin/sitemap/SitemapList.aspx" target="InfoFrame" onclick="history_add('Sitemap', this.href)">Sitemap</a> | <a href="/admin/sitemap/SetSitemap.aspx" target="InfoFrame" onclick="history_add('添加', this.href)">添加</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
