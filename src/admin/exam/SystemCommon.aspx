<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemCommon.aspx.cs" Inherits="admin_exam_SystemCommon" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
考试系统标签
<table>
<tr><td id="ExamName" runat="server" onclick="document.getElementById('txtType').value='examname'">考试系统名称</td><td onclick="document.getElementById('txtType').value='examclassinfo'">试卷分类信息</td><td onclick="document.getElementById('txtType').value='exampageposition'">当前位置</td></tr>
</table>
<div id="DivExamName" runat="server" style="display:none">
<table>
<tr><td>标签类型：</td><td><asp:TextBox ID="txtType" runat="server" Text="examname" /></td></tr>
<tr><td>分类字段：</td><td><asp:DropDownList ID="DropExamClassInfo" runat="server"><asp:ListItem Value="CnName">分类名称</asp:ListItem><asp:ListItem Value="EnName">英文名称</asp:ListItem><asp:ListItem Value="Image">图片</asp:ListItem><asp:ListItem Value="KeyWords">关键字</asp:ListItem><asp:ListItem Value="Description">说明</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>位置文字：</td><td><asp:TextBox ID="txtWeiZhiText" runat="server" Text="您现在的位置：" /> <asp:CheckBox ID="CheckShowWeiZhiText" runat="server" Checked="true" Text="显示" /></td></tr>
<tr><td>分隔符：</td><td><asp:TextBox ID="txtSpaceCharacter" runat="server" Text=" &gt; " /></td></tr>
<tr><td>链接样式：</td><td>class <asp:TextBox ID="txtStyleId" runat="server" /> style <asp:TextBox ID="txtStyle" runat="server" /></td></tr>
<tr><td>首页文字：</td><td><asp:TextBox ID="txtHomeText" runat="server" Text="首页" /> <asp:CheckBox ID="CheckHomeText" runat="server" Checked="true" Text="显示" /></td></tr>
<tr><td>考试首页文字：</td><td><asp:TextBox ID="txtExamText" runat="server" Text="在线考试" /> <asp:CheckBox ID="CheckExamText" runat="server" Checked="true" Text="显示" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="插入标签" OnClick="Button1_Click" /></td></tr>
</table>
</div>
</form>
</body>
</html>
