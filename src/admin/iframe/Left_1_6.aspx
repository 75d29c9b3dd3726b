<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left_1_6.aspx.cs" Inherits="admin_iframe_Left_1_6" %>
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
<dt onclick="ObriLin_Toggle('left_400')">模型管理</dt>
<dd id="left_400"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/model/InfoModelList.aspx" target="InfoFrame" onclick="history_add('内容模型', this.href)">内容模型</a> | <a href="/admin/model/SetInfoModel.aspx" target="InfoFrame" onclick="history_add('添加内容模型', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/model/Import.aspx" target="InfoFrame" onclick="history_add('导入模型', this.href)">导入模型</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/field/fieldimagelist.aspx" target="InfoFrame" onclick="history_add('字段图片', this.href)">字段图片</a> | <a href="/admin/field/setfieldimage.aspx" target="InfoFrame" onclick="history_add('添加字段图片', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/model/InsertWeb.aspx" target="InfoFrame" onclick="history_add('录入界面', this.href)">录入界面</a> | <a href="/admin/model/SetInsertWeb.aspx" target="InfoFrame" onclick="history_add('添加录入界面', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/model/SearchList.aspx" target="InfoFrame" onclick="history_add('模型搜索', this.href)">模型搜索</a> | <a href="/admin/model/Search.aspx" target="InfoFrame" onclick="history_add('添加搜索', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/model/morewherelist.aspx" target="InfoFrame" onclick="history_add('更多条件', this.href)">更多条件</a> | <a href="/admin/model/setmorewhere.aspx" target="InfoFrame" onclick="history_add('添加更多条件', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/model/tongjiadminsubmit.aspx" target="InfoFrame" onclick="history_add('管理员投稿统计', this.href)">管理员投稿统计</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/model/tongjiusersubmit.aspx" target="InfoFrame" onclick="history_add('会员投稿统计', this.href)">会员投稿统计</a></td></tr></table></dd>
</dl>
<dl>
<dt onclick="ObriLin_Toggle('left_1302')">表单管理</dt>
<dd id="left_1302"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/form/FormList.aspx" target="InfoFrame" onclick="history_add('自定义表单', this.href)">自定义表单</a> | <a href="/admin/form/SetForm.aspx" target="InfoFrame" onclick="history_add('添加表单', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/form/FormWebList.aspx" target="InfoFrame" onclick="history_add('表单录入界面', this.href)">表单录入界面</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/form/votelist.aspx" target="InfoFrame" onclick="history_add('投票管理', this.href)">投票管理</a> | <a href="/admin/form/setvote.aspx" target="InfoFrame" onclick="history_add('添加投票', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/form/votestyle.aspx" target="InfoFrame" onclick="history_add('投票样式', this.href)">投票样式</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
