<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="user_Left" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<ul>
<li><a href="../Welcome.aspx" target="InfoFrame">会员中心首页</a></li>
<li><asp:Literal ID="UserData" runat="server" /></li>
<li><a href="../ResetPas.aspx" target="InfoFrame">修改密码</a></li>
<li><a href="../ResetNickName.aspx" target="InfoFrame">修改昵称</a></li>
<li><a href="../ResetQuestion.aspx" target="InfoFrame">修改密保问题</a></li>
<li><a href="../message/Inbox.aspx" target="InfoFrame">收件箱</a></li>
<li><a href="../Friend/FriendList.aspx" target="InfoFrame">好友列表</a></li>
<li><a href="../chat/Default.aspx" target="InfoFrame">在线聊天</a></li>
<li><a href="../other/UserFavoriteList.aspx" target="InfoFrame">我的收藏</a></li>
<li><a href="../other/NotandumList.aspx" target="InfoFrame">备忘录</a></li>
<li><a href="../other/NoticeList.aspx" target="InfoFrame">网站公告</a></li>
<li><a href="../other/UserFace.aspx" target="InfoFrame">修改头像</a></li>
<li><a href="../other/AccountList.aspx" target="InfoFrame">账户明细</a></li>
<li><a href="../other/UseCard.aspx" target="InfoFrame">使用充值卡</a></li>
<li><a href="../other/IntegralChange.aspx" target="InfoFrame">积分兑换</a></li>
<li><a href="../other/Generalize.aspx" target="InfoFrame">推广链接</a></li>
<li><a href="../shop/OrdersList.aspx" target="InfoFrame">我的订单</a></li>
<li><a href="../shop/SelectPayPlatform.aspx" target="InfoFrame">在线充值</a></li>
<li><a href="../shop/ShopAccountsList.aspx" target="InfoFrame">资金明细</a></li>
<li><a href="../exam/themelist.aspx" target="InfoFrame">我的试题</a></li>
<li><a href="../exam/resultlist.aspx" target="InfoFrame">考试成绩</a></li>
<li><a href="../ask/infolist.aspx" target="InfoFrame">我的提问</a></li>
<li><a href="../userspace/setuserspace.aspx" target="InfoFrame">我的空间</a></li>
<li><a href="../Logout.aspx" target="_top">退出</a></li>
</ul>
<asp:TreeView ID="TreeInfoModel" runat="server" />
</form>
</body>
</html>
