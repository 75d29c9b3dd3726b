<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="admin_left" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<ul>
    <li><a href="user/AdminList.aspx" target="InfoFrame">管理员列表</a></li>
    <li><a href="user/PowerGroupList.aspx" target="InfoFrame">管理员组</a></li>
    <li><a href="user/AdminLogList.aspx" target="InfoFrame">管理员日志</a></li>
    <li><a href="other/AdminIpLimitList.aspx" target="InfoFrame">后台IP限制</a></li>
    <li><a href="iframe/ProgramList.aspx" target="InfoFrame">后台布局方案</a></li>
</ul>
</form>
</body>
</html>
