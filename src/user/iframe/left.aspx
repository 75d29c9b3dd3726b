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
<li><a href="../Logout.aspx" target="_top">退出</a></li>
</ul>
<asp:TreeView ID="TreeInfoModel" runat="server" />
</form>
</body>
</html>
