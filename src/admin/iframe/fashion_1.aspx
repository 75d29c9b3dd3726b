<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fashion_1.aspx.cs" Inherits="admin_iframe_fashion_1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div id="header"><asp:Image ID="Portrait" runat="server" /> <asp:Literal ID="LitUserName" runat="server" /> <a href="/admin/skin.aspx?fengge=1">经典版</a> <a href="/admin/logout.aspx" target="_top">退出登录</a></div>
<ul id="sideNav">
<li><i class="fa fa-cog"></i> 系统设置
<ul>
<li><i class="fa fa-user"></i> 管理员<table><tr><td><img src="/admin/iframe/images/user.gif" alt="" /> <a href="/admin/user/AdminList.aspx" target="InfoFrame" onclick="history_add('管理员列表', this.href)">管理员列表</a> | <a href="/admin/user/SetAdmin.aspx" target="InfoFrame" onclick="history_add('添加管理员', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/user_green.gif" alt="" /> <a href="/admin/user/PowerGroupList.aspx" target="InfoFrame" onclick="history_add('管理员组', this.href)">管理员组</a> | <a href="/admin/user/PowerGroup.aspx" target="InfoFrame" onclick="history_add('添加管理员组', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/key.gif" alt="" /> <a href="/admin/user/UpdateAdminPass.aspx" target="InfoFrame" onclick="history_add('修改密码', this.href)">修改密码</a></td></tr><tr><td><img src="/admin/iframe/images/Report.gif" alt="" /> <a href="/admin/user/AdminLogList.aspx" target="InfoFrame" onclick="history_add('管理员日志', this.href)">管理员日志</a></td></tr><tr><td><img src="/admin/iframe/images/Report.gif" alt="" /> <a href="/admin/user/LogList.aspx" target="InfoFrame" onclick="history_add('会员日志', this.href)">会员日志</a></td></tr></table></li>
<li><i class="fa fa-lock"></i> 系统安全<table><tr><td><img src="/admin/iframe/images/world.gif" alt="" /> <a href="/admin/other/AdminIpLimitList.aspx" target="InfoFrame" onclick="history_add('后台IP限制', this.href)">后台IP限制</a> | <a href="/admin/other/SetAdminIpLimit.aspx" target="InfoFrame" onclick="history_add('添加IP限制', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/layout_content.gif" alt="" /> <a href="/admin/iframe/ProgramList.aspx" target="InfoFrame" onclick="history_add('后台布局方案', this.href)">后台布局方案</a></td></tr><tr><td><img src="/admin/iframe/images/database_refresh.gif" alt="" /> <a href="/admin/iframe/clearcache.aspx" target="InfoFrame">清除缓存</a></td></tr></table></li>
</ul></li>
<li><i class="fa fa-file-text"></i> 内容管理
<ul>
<li><i class="fa fa-file-text"></i> 信息管理<table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/InfoList.aspx?ModelId=1" target="InfoFrame" onclick="history_add('信息管理', this.href)">信息管理</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/SinglePageList.aspx" target="InfoFrame" onclick="history_add('单页管理', this.href)">单页管理</a> | <a href="/admin/info/SetSinglePage.aspx" target="InfoFrame" onclick="history_add('添加单页', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/SinglePageClass.aspx" target="InfoFrame" onclick="history_add('单页分类', this.href)">单页分类</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/SetSingleInfo.aspx" target="InfoFrame" onclick="history_add('单个内容', this.href)">单个内容</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/CommentList.aspx" target="InfoFrame" onclick="history_add('评论管理', this.href)">评论管理</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/PowerInfoList.aspx" target="InfoFrame" onclick="history_add('信息权限', this.href)">信息权限</a> | <a href="/admin/info/SetPowerInfo.aspx" target="InfoFrame" onclick="history_add('添加信息权限', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/info/FormInfoList.aspx" target="InfoFrame" onclick="history_add('表单内容页', this.href)">表单内容页</a> | <a href="/admin/info/FormInfo.aspx" target="InfoFrame" onclick="history_add('添加表单内容页', this.href)">添加</a></td></tr></table></li>
</ul></li>
<li><i class="fa fa-cubes"></i> 模型管理
<ul>
</ul></li>
<li><i class="fa fa-code"></i> 模板管理
<ul>
<li><i class="fa fa-code"></i> 模板管理<table><tr><td><img src="/admin/iframe/images/layout.gif" alt="" /> <a href="/admin/template/ProgramList.aspx" target="InfoFrame" onclick="history_add('模板方案', this.href)">模板方案</a> | <a href="/admin/template/SetProgram.aspx" target="InfoFrame" onclick="history_add('添加模板方案', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/page_code.gif" alt="" /> <a href="/admin/template/FolderList.aspx" target="InfoFrame" onclick="history_add('模板文件', this.href)">模板文件</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/template/UploadList.aspx" target="InfoFrame" onclick="history_add('上传文件管理', this.href)">上传文件管理</a></td></tr><tr><td><img src="/admin/iframe/images/world.gif" alt="" /> <a href="/admin/template/onlinemuban.aspx" target="InfoFrame" onclick="history_add('在线模板', this.href)">在线模板</a></td></tr><tr><td><img src="/admin/iframe/images/page_white_get.gif" alt="" /> <a href="/admin/template/downmuban.aspx" target="InfoFrame" onclick="history_add('下载模板', this.href)">下载模板</a></td></tr></table></li>
<li><i class="fa fa-tags"></i> 标签样式<table><tr><td><img src="/admin/iframe/images/tag_blue.gif" alt="" /> <a href="/admin/label/labelList.aspx" target="InfoFrame" onclick="history_add('标签列表', this.href)">标签管理</a> | <a href="/admin/label/SetLabel.aspx" target="InfoFrame" onclick="history_add('添加标签', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/style.gif" alt="" /> <a href="/admin/style/StyleList.aspx" target="InfoFrame" onclick="history_add('样式列表', this.href)">样式管理</a> | <a href="/admin/style/styleclass.aspx" target="InfoFrame" onclick="history_add('添加样式分类', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/database.gif" alt="" /> <a href="/admin/label/datasourcelist.aspx" target="InfoFrame" onclick="history_add('数据源列表', this.href)">数据源</a> | <a href="/admin/label/datasource.aspx" target="InfoFrame" onclick="history_add('添加数据源', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/page_code.gif" alt="" /> <a href="/admin/label/outparamlist.aspx" target="InfoFrame" onclick="history_add('标签参数', this.href)">标签参数</a> | <a href="/admin/label/outparam.aspx" target="InfoFrame" onclick="history_add('添加参数', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/tag_green.gif" alt="" /> <a href="/admin/label/vslabellist.aspx" target="InfoFrame" onclick="history_add('VS标签', this.href)">VS标签</a> | <a href="/admin/label/vslabel.aspx" target="InfoFrame" onclick="history_add('添加VS标签', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/page_white_code.gif" alt="" /> <a href="/admin/label/LabelToFileList.aspx" target="InfoFrame" onclick="history_add('标签生成文件', this.href)">标签生成文件</a></td></tr><tr><td><img src="/admin/iframe/images/database_connect.gif" alt="" /> <a href="/admin/label/SetOutdatabase.aspx" target="InfoFrame" onclick="history_add('外部数据库', this.href)">外部数据库</a></td></tr><tr><td><img src="/admin/iframe/images/page_white_get.gif" alt="" /> <a href="/admin/label/ImportLabel.aspx" target="InfoFrame" onclick="history_add('标签导入', this.href)">标签导入</a></td></tr><tr><td><img src="/admin/iframe/images/page_white_put.gif" alt="" /> <a href="/admin/label/ExportLabel.aspx" target="InfoFrame" onclick="history_add('标签导出', this.href)">标签导出</a></td></tr></table></li>
</ul></li>
<li><i class="fa fa-users"></i> 会员管理
<ul>
</ul></li>
<li><i class="fa fa-refresh"></i> 生成发布
<ul>
</ul></li>
<li><i class="fa fa-shopping-cart"></i> 商城管理
<ul>
</ul></li>
<li><i class="fa fa-puzzle-piece"></i> 扩展功能
<ul>
<li><i class="fa fa-file-excel-o"></i> Excel导入<table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/excel/ImportList.aspx" target="InfoFrame" onclick="history_add('Excel导入', this.href)">Excel导入</a> | <a href="/admin/excel/SetImport.aspx" target="InfoFrame" onclick="history_add('添加Excel导入', this.href)">添加</a></td></tr></table></li>
</ul></li>
</ul>
<iframe id="InfoFrame" name="InfoFrame" src="/admin/info.aspx" width="100%" height="600" frameborder="0"></iframe>
</form>
</body>
</html>
