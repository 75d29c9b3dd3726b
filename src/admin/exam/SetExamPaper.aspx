<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetExamPaper.aspx.cs" Inherits="ObriLin.Web.admin.exam.admin_exam_setexampaper" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td>试卷名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>试卷编号：</td><td><asp:TextBox ID="txtNumber" runat="server" /></td></tr>
<tr><td>图片：</td><td><asp:TextBox ID="txtImage" runat="server" /><asp:TextBox ID="FilePicPath" runat="server" Text="exam|1024" style="display:none" /></td></tr>
<tr><td>所属分类：</td><td><asp:TextBox ID="txtColumnName" runat="server" /><asp:TextBox ID="txtColumnId" runat="server" Text="0" /><a href="javascript:" onclick="window.open('selectClass.aspx?ControlId1=txtColumnName&amp;ControlId2=txtColumnId')">选择分类</a></td></tr>
<tr><td>生成目录：</td><td><asp:DropDownList ID="DropSaveDir" runat="server"><asp:ListItem Value="0">分类目录/</asp:ListItem><asp:ListItem Value="1">分类目录/年月/</asp:ListItem><asp:ListItem Value="2">分类目录/年月日/</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>文件名：</td><td><asp:DropDownList ID="DropFileName" runat="server"><asp:ListItem Value="0">试卷编号</asp:ListItem><asp:ListItem Value="1">时间</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>考试时长（分钟）：</td><td><asp:TextBox ID="txtTimeLimit" runat="server" Text="60" /></td></tr>
<tr><td>试卷总分：</td><td><asp:TextBox ID="txtTotalFraction" runat="server" Text="100" /> <asp:Literal ID="LitTotalValue" runat="server" /></td></tr>
<tr><td>及格分：</td><td><asp:TextBox ID="txtHeGeFraction" runat="server" Text="60" /></td></tr>
<tr><td>考试方式：</td><td><asp:RadioButtonList ID="RadType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">随时考试</asp:ListItem><asp:ListItem Value="1">定时考试</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>定时考试：</td><td><div id="Type_1" runat="server" style="display:none">开始 <asp:TextBox ID="txtStartTime" runat="server" /> 结束 <asp:TextBox ID="txtEndTime" runat="server" />
    提前发卷 <asp:TextBox ID="txtAdvanceTime" runat="server" Text="0" /> 分钟 开考后禁考 <asp:TextBox ID="txtBelateTime" runat="server" Text="0" /> 分钟</div></td></tr>
<tr><td>延时交卷（分钟）：</td><td><asp:TextBox ID="txtDelayTime" runat="server" Text="0" /></td></tr>
<tr><td>考试权限：</td><td><asp:RadioButton ID="RadPower1" runat="server" GroupName="Power" Checked="true" Text="所有会员" />
    <asp:RadioButton ID="RadPower2" runat="server" GroupName="Power" Text="指定会员组" /><asp:CheckBoxList ID="CheckUserGroup" runat="server" RepeatDirection="Horizontal" />
    <asp:RadioButton ID="RadPower3" runat="server" GroupName="Power" Text="指定会员" /><asp:TextBox ID="txtPowerUser" runat="server" /><asp:TextBox ID="txtPowerUserId" runat="server" /><a href="javascript:" onclick="window.open('selectuser.aspx')">选择会员</a></td></tr>
<tr><td>可交卷次数（0 不限）：</td><td><asp:TextBox ID="txtAnswerNum" runat="server" Text="0" /></td></tr>
<tr><td>试卷模板：</td><td><asp:TextBox ID="txtTemplate" runat="server" /></td></tr>
<tr><td>过渡页模板：</td><td><asp:TextBox ID="txtTransitionTemplate" runat="server" /></td></tr>
<tr><td>手机模板：</td><td><asp:TextBox ID="txtMobileTemplate" runat="server" /> <asp:TextBox ID="txtMobileTransitionTemplate" runat="server" /></td></tr>
<tr><td>生成过渡页：</td><td><asp:RadioButtonList ID="RadioIsCreateTransition" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>保存答题：</td><td><asp:RadioButtonList ID="RadThemeSave" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>考试扣积分：</td><td><asp:TextBox ID="txtIntegral" runat="server" Text="0" /></td></tr>
<tr><td>考试扣<asp:Literal ID="LitPointName" runat="server" />：</td><td><asp:TextBox ID="txtPoint" runat="server" Text="0" /><asp:Literal ID="LitPointUnit" runat="server" /></td></tr>
<tr><td>随机时间：</td><td><asp:TextBox ID="txtRandomTime" runat="server" Text="0" /></td></tr>
<tr><td>关键字：</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>开放考试：</td><td><asp:RadioButtonList ID="RadIsStart" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">开放</asp:ListItem><asp:ListItem Value="0" Selected="True">不开放</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>点击数：</td><td><asp:TextBox ID="txtClick" runat="server" Text="0" /></td></tr>
<tr><td></td><td><asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button3_Click" /></td></tr>
</table>
</form>
</body>
</html>
