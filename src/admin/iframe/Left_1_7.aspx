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
<dl>
<dt onclick="ObriLin_Toggle('left_500')">标签样式</dt>
<dd id="left_500"><table><tr><td><img src="/admin/iframe/images/tag_blue.gif" alt="" /> <a href="/admin/label/labelList.aspx" target="InfoFrame" onclick="history_add('标签列表', this.href)">标签管理</a> | <a href="/admin/label/SetLabel.aspx" target="InfoFrame" onclick="history_add('添加标签', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/style.gif" alt="" /> <a href="/admin/style/StyleList.aspx" target="InfoFrame" onclick="history_add('样式列表', this.href)">样式管理</a> | <a href="/admin/style/styleclass.aspx" target="InfoFrame" onclick="history_add('添加样式分类', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/database.gif" alt="" /> <a href="/admin/label/datasourcelist.aspx" target="InfoFrame" onclick="history_add('数据源列表', this.href)">数据源</a> | <a href="/admin/label/datasource.aspx" target="InfoFrame" onclick="history_add('添加数据源', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/page_code.gif" alt="" /> <a href="/admin/label/outparamlist.aspx" target="InfoFrame" onclick="history_add('标签参数', this.href)">标签参数</a> | <a href="/admin/label/outparam.aspx" target="InfoFrame" onclick="history_add('添加参数', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/tag_green.gif" alt="" /> <a href="/admin/label/vslabellist.aspx" target="InfoFrame" onclick="history_add('VS标签', this.href)">VS标签</a> | <a href="/admin/label/vslabel.aspx" target="InfoFrame" onclick="history_add('添加VS标签', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/page_white_code.gif" alt="" /> <a href="/admin/label/LabelToFileList.aspx" target="InfoFrame" onclick="history_add('标签生成文件', this.href)">标签生成文件</a></td></tr><tr><td><img src="/admin/iframe/images/database_connect.gif" alt="" /> <a href="/admin/label/SetOutdatabase.aspx" target="InfoFrame" onclick="history_add('外部数据库', this.href)">外部数据库</a></td></tr><tr><td><img src="/admin/iframe/images/page_white_get.gif" alt="" /> <a href="/admin/label/ImportLabel.aspx" target="InfoFrame" onclick="history_add('标签导入', this.href)">标签导入</a></td></tr><tr><td><img src="/admin/iframe/images/page_white_put.gif" alt="" /> <a href="/admin/label/ExportLabel.aspx" target="InfoFrame" onclick="history_add('标签导出', this.href)">标签导出</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
