<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left_1_11.aspx.cs" Inherits="admin_iframe_Left_1_11" %>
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
<dt onclick="ObriLin_Toggle('left_600')">Excel导入</dt>
<dd id="left_600"><table><tr><td><img src="/admin/iframe/images/folder.gif" alt="" /> <a href="/admin/excel/ImportList.aspx" target="InfoFrame" onclick="history_add('Excel导入', this.href)">Excel导入</a> | <a href="/admin/excel/SetImport.aspx" target="InfoFrame" onclick="history_add('添加Excel导入', this.href)">添加</a></td></tr></table></dd>
</dl>
</form>
</body>
</html>
