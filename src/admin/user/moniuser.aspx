<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="moniuser.aspx.cs" Inherits="admin_user_moniuser" %>
<!DOCTYPE html>
<html>
<head><title>模拟会员登录</title></head>
<body>会员不存在</body>
</html>
