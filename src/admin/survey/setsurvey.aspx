<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setsurvey.aspx.cs" Inherits="admin_survey_setsurvey" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="surveylist.aspx">问卷调查</a> &gt;&gt; 设置调查
<table>
<tr><td>调查名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>英文名称：</td><td><asp:TextBox ID="txtEnName" runat="server" /> 答卷存在表 D_Survey_U_英文名称，只能是英文、数字和下划线</td></tr>
<tr><td>投票限制：</td><td><asp:DropDownList ID="DropVoteLimit" runat="server"><asp:ListItem Value="0">不限制</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>后台录入模板：</td><td><asp:TextBox ID="txtAdminTemplate" runat="server" /></td></tr>
<tr><td>提交后：</td><td><asp:RadioButtonList ID="RadioSkip" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">显示提示信息</asp:ListItem><asp:ListItem Value="2">弹出提示后返回提交页</asp:ListItem><asp:ListItem Value="3">弹出提示后转到地址</asp:ListItem><asp:ListItem Value="4">直接转到地址</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>提示信息：</td><td><asp:TextBox ID="txtSkipLang" runat="server" Text="感谢您参与调查" /></td></tr>
<tr><td>转到地址：</td><td><asp:TextBox ID="txtSkipUrl" runat="server" /> {Id} 为答卷的编号</td></tr>
<tr><td>积分：</td><td><asp:TextBox ID="txtIntegral" runat="server" Text="0" /></td></tr>
<tr><td>验证码：</td><td><asp:RadioButtonList ID="txtIsValidate" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">不需要</asp:ListItem><asp:ListItem Value="True">需要</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>时间限制：</td><td><asp:RadioButtonList ID="txtIsUnlockTime" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">不限制</asp:ListItem><asp:ListItem Value="True">限制</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>开始时间：</td><td><asp:TextBox ID="txtStartTime" runat="server" /></td></tr>
<tr><td>结束时间：</td><td><asp:TextBox ID="txtEndTime" runat="server" /></td></tr>
<tr><td>状态：</td><td><asp:RadioButtonList ID="radIsStatus" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">启用</asp:ListItem><asp:ListItem Value="False">停止</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
</form>
</body>
</html>
