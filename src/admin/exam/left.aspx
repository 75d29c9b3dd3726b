<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="admin_exam_left" %>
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
    <li><a href="info.aspx" target="InfoFrame">考试后台首页</a></li>
    <li><a href="site.aspx" target="InfoFrame">考试参数设置</a></li>
    <li><a href="examclasslist.aspx" target="InfoFrame">试题分类</a></li>
    <li><a href="Batchexamclass.aspx" target="InfoFrame">批量添加试题分类</a></li>
    <li><a href="setclass.aspx" target="InfoFrame">添加试卷分类</a></li>
    <li><a href="Batchsetclass.aspx" target="InfoFrame">批量添加试卷分类</a></li>
    <li><a href="batchclass.aspx" target="InfoFrame">批量设置试卷分类</a></li>
    <li><a href="themelist.aspx" target="InfoFrame">试题管理</a></li>
    <li><a href="settheme.aspx" target="InfoFrame">添加试题</a></li>
    <li><a href="exampaperlist.aspx" target="InfoFrame">试卷管理</a></li>
    <li><a href="SetExamPaper.aspx" target="InfoFrame">添加试卷</a></li>
    <li><a href="ExamPaperTmList.aspx" target="InfoFrame">组卷</a></li>
    <li><a href="exampapercreate.aspx" target="InfoFrame">生成试卷</a></li>
    <li><a href="exampaperpflist.aspx" target="InfoFrame">评分</a></li>
</ul>
<ul>
<asp:Repeater ID="RepUserModel" runat="server"><ItemTemplate><li><%# Eval("ModelName") %></li></ItemTemplate></asp:Repeater>
</ul>
</form>
</body>
</html>
