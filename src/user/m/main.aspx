<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="user_m_main" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>资金</td><td><asp:Literal ID="LitMoney" runat="server" /></td></tr>
<tr><td>昵称</td><td><asp:Literal ID="LitNickName" runat="server" /></td></tr>
<tr><td>积分</td><td><asp:Literal ID="LitOrder" runat="server" /></td></tr>
<tr><td>会员组</td><td><asp:Literal ID="LitUserGroupName" runat="server" /></td></tr>
<tr><td></td><td><asp:Image ID="UserFace" runat="server" /></td></tr>
</table>
<ul>
<li><a href="setpwd.aspx">修改密码</a></li>
<li><a href="setnickname.aspx">修改昵称</a></li>
<li><a href="setmibao.aspx">修改密保</a></li>
<li><a href="setface.aspx">修改头像</a></li>
<li><a href="message.aspx">收件箱</a></li>
<li><a href="addarticle.aspx">发布文章</a></li>
<li><a href="article.aspx">我的文章</a></li>
<li><a href="fav.aspx">我的收藏</a></li>
<li><a href="address.aspx">收货地址</a></li>
<li><a href="setuser.aspx">修改资料</a></li>
</ul>
</form>
</body>
</html>
