<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="clearcache.aspx.cs" Inherits="admin_iframe_clearcache" %>
<!DOCTYPE html>
<html>
<head><title>清除缓存</title></head>
<body>
<ul><li>成功清除网站缓存</li></ul>
</body>
</html>
