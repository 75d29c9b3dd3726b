<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetForm.aspx.cs" Inherits="admin_form_SetForm" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>添加/修改表单</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="FormList.aspx">自定义表单</a> &gt;&gt; 添加/修改表单
<table>
<tr><td>表单名称：</td><td><asp:TextBox ID="txtFormName" runat="server" /></td></tr>
<tr><td>表名：</td><td>D_F_<asp:TextBox ID="txtTableName" runat="server" /></td></tr>
<tr><td>上传存放目录：</td><td><asp:TextBox ID="txtUploadPath" runat="server" Text="form" /></td></tr>
<tr><td>上传文件大小(KB)：</td><td><asp:TextBox ID="txtUploadSize" runat="server" Text="1024" /></td></tr>
<tr><td>系统字段：</td><td><asp:CheckBoxList ID="FieldData" runat="server" RepeatDirection="Horizontal" RepeatColumns="6">
<asp:ListItem Value="AdminId">管理员编号</asp:ListItem><asp:ListItem Value="AdminName">管理员名称</asp:ListItem>
<asp:ListItem Value="UserId">会员编号</asp:ListItem><asp:ListItem Value="UserName">会员名称</asp:ListItem>
<asp:ListItem Value="Ip" Selected="True">IP地址</asp:ListItem><asp:ListItem Value="IpAddress">IP所在地区</asp:ListItem><asp:ListItem Value="IpNetwork">IP网络</asp:ListItem>
<asp:ListItem Value="AddTime" Selected="True">添加时间</asp:ListItem><asp:ListItem Value="UpdateTime">更新时间</asp:ListItem><asp:ListItem Value="Click">点击数</asp:ListItem>
<asp:ListItem Value="IsComment">允许评论</asp:ListItem><asp:ListItem Value="IsCreate">是否生成</asp:ListItem><asp:ListItem Value="Template">模板</asp:ListItem>
<asp:ListItem Value="ExpandName">扩展名</asp:ListItem><asp:ListItem Value="Tag">标签</asp:ListItem><asp:ListItem Value="InsertWeb">录入界面</asp:ListItem>
</asp:CheckBoxList></td></tr>
<tr><td>表单说明：</td><td><asp:TextBox ID="txtFormDesc" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td>时间限制：</td><td><asp:RadioButtonList ID="txtIsUnlockTime" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">启用</asp:ListItem><asp:ListItem Value="False" Selected="True">不启用</asp:ListItem></asp:RadioButtonList>
开始：<asp:TextBox ID="txtStartTime" runat="server" /> 结束：<asp:TextBox ID="txtEndTime" runat="server" /></td></tr>
<tr><td>可提交的会员组：</td><td><asp:DataList ID="dlGroupIdStr" runat="server" RepeatDirection="Horizontal" RepeatColumns="6"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" Text='<%# Eval("GroupName") %>' /><asp:HiddenField ID="hidGroupId" runat="server" Value='<%# Eval("UserGroupId") %>' /></ItemTemplate></asp:DataList>（都不选时游客也可以提交）</td></tr>
<tr><td>只能提交一次：</td><td><asp:RadioButtonList ID="txtIsSubmitNum" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>后台录入模板：</td><td><asp:TextBox ID="txtAdminTemplate" runat="server" Columns="50" /></td></tr>
<tr><td>会员录入模板：</td><td><asp:TextBox ID="txtUserTemplate" runat="server" Columns="50" /></td></tr>
<tr><td>Html调用模板：</td><td><asp:TextBox ID="txtHtmlTemplate" runat="server" Columns="50" /></td></tr>
<tr><td>界面随字段更新：</td><td><asp:CheckBoxList ID="IsAutoHtml" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">后台录入界面</asp:ListItem><asp:ListItem Selected="True">会员录入界面</asp:ListItem><asp:ListItem Selected="True">Html调用代码</asp:ListItem></asp:CheckBoxList></td></tr>
<tr><td>提交后：</td><td><asp:RadioButtonList ID="RadioSkip" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">显示提示信息</asp:ListItem><asp:ListItem Value="2">提示后返回提交页</asp:ListItem><asp:ListItem Value="3">提示后转到地址</asp:ListItem><asp:ListItem Value="4">直接转到地址</asp:ListItem></asp:RadioButtonList>
提示语：<asp:TextBox ID="txtSkipLang" runat="server" Text="成功发布信息" /> 地址：<asp:TextBox ID="txtSkipUrl" runat="server" /></td></tr>
<tr><td>提交得积分：</td><td><asp:TextBox ID="txtIntegral" runat="server" Text="0" /></td></tr>
<tr><td>验证码：</td><td><asp:RadioButtonList ID="txtIsValidate" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">启用</asp:ListItem><asp:ListItem Value="False" Selected="True">不启用</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
</form>
</body>
</html>
