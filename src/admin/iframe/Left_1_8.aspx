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
<dd id="left_1200"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/NoticeList.aspx" target="InfoFrame" onclick="history_add('会员公告', this.href)">会员公告</a> | <a href="/admin/user/Notice.aspx" target="InfoFrame" onclick="history_add('添加公告', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/UserList.aspx?ModelId=1" target="InfoFrame" onclick="history_add('会员管理', this.href)">会员管理</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/UserInfoList.aspx?ModelId=1" target="InfoFrame" onclick="history_add('会员扩展资料', this.href)">会员扩展资料</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/UserAccountList.aspx" target="InfoFrame" onclick="history_add('会员账户明细', this.href)">会员账户明细</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/UserGroupList.aspx" target="InfoFrame" onclick="history_add('会员组', this.href)">会员组</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/GradeList.aspx" target="InfoFrame" onclick="history_add('积分等级', this.href)">积分等级</a> | <a href="/admin/user/SetGrade.aspx" target="InfoFrame" onclick="history_add('添加积分等级', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/CardList.aspx" target="InfoFrame" onclick="history_add('充值卡', this.href)">充值卡</a> | <a href="/admin/user/SetCard.aspx" target="InfoFrame" onclick="history_add('创建充值卡', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/UserModelList.aspx" target="InfoFrame" onclick="history_add('会员模型', this.href)">会员模型</a> | <a href="/admin/user/SetUserModel.aspx" target="InfoFrame" onclick="history_add('添加会员模型', this.href)">添加</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/RegWebList.aspx" target="InfoFrame" onclick="history_add('注册界面', this.href)">注册界面</a> | <a href="/admin/user/userregweb.aspx" target="InfoFrame" onclick="history_add('生成注册页', this.href)">生成注册页</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/userloginweb.aspx" target="InfoFrame" onclick="history_add('生成登录页', this.href)">生成登录页</a></td></tr><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/user/useriframelist.aspx" target="InfoFrame" onclick="history_add('会员中心导航', this.href)">会员中心导航</a> | <a href="/admin/user/setuseriframe.aspx" target="InfoFrame" onclick="history_add('添加会员中心导航', this.href)">添加</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
