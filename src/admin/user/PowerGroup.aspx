<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PowerGroup.aspx.cs" Inherits="admin_user_PowerGroup" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="PowerGroupList.aspx">管理员组</a> &gt;&gt; 设置管理员组
<table>
<tr><td>组名：</td><td><asp:TextBox ID="txtGroupName" runat="server" /></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtGroupDesc" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>后台布局方案：</td><td><asp:DropDownList ID="DropIframe" runat="server" /></td></tr>
<tr><td>后台风格：</td><td><asp:RadioButtonList ID="radFengGe" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">经典</asp:ListItem><asp:ListItem Value="2">时尚</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>系统权限：</td><td><asp:CheckBoxList ID="PowerGroupStr" runat="server" RepeatColumns="6"><asp:ListItem Value="Admin">管理员</asp:ListItem><asp:ListItem Value="PowerGroup">管理员组</asp:ListItem><asp:ListItem Value="PowerLog">管理员日志</asp:ListItem><asp:ListItem Value="AdminIpLimit">后台IP限制</asp:ListItem><asp:ListItem Value="Iframe">后台布局</asp:ListItem><asp:ListItem Value="SiteInfo">网站信息</asp:ListItem><asp:ListItem Value="SiteUser">会员设置</asp:ListItem><asp:ListItem Value="Column">栏目</asp:ListItem><asp:ListItem Value="SinglePage">单页</asp:ListItem><asp:ListItem Value="Model">内容模型</asp:ListItem><asp:ListItem Value="ModelWeb">模型前台</asp:ListItem><asp:ListItem Value="Field">字段</asp:ListItem><asp:ListItem Value="Form">表单</asp:ListItem><asp:ListItem Value="FormWeb">表单前台</asp:ListItem><asp:ListItem Value="Comment">评论</asp:ListItem><asp:ListItem Value="Template">模板</asp:ListItem><asp:ListItem Value="TemplateProgram">模板方案</asp:ListItem><asp:ListItem Value="Label">标签</asp:ListItem><asp:ListItem Value="VSFree">自由标签</asp:ListItem><asp:ListItem Value="Style">样式</asp:ListItem><asp:ListItem Value="CreateIndex">生成首页</asp:ListItem><asp:ListItem Value="CreateColumn">生成栏目</asp:ListItem><asp:ListItem Value="CreateInfo">生成信息</asp:ListItem><asp:ListItem Value="CreateModel">生成模型</asp:ListItem><asp:ListItem Value="Sitemap">网站地图</asp:ListItem><asp:ListItem Value="User">会员</asp:ListItem><asp:ListItem Value="UserModel">会员模型</asp:ListItem><asp:ListItem Value="UserGroup">会员组</asp:ListItem><asp:ListItem Value="UserGrade">会员等级</asp:ListItem><asp:ListItem Value="UserAccount">会员账户</asp:ListItem><asp:ListItem Value="UserLog">会员日志</asp:ListItem><asp:ListItem Value="Card">充值卡</asp:ListItem><asp:ListItem Value="Message">短消息</asp:ListItem><asp:ListItem Value="Notice">公告</asp:ListItem><asp:ListItem Value="Report">举报</asp:ListItem><asp:ListItem Value="Email">邮件</asp:ListItem><asp:ListItem Value="Collection">采集</asp:ListItem><asp:ListItem Value="Excel">Excel导入</asp:ListItem><asp:ListItem Value="Upload">上传文件</asp:ListItem><asp:ListItem Value="Tag">Tag</asp:ListItem><asp:ListItem Value="InsideLink">内链</asp:ListItem><asp:ListItem Value="FilterWord">过滤词</asp:ListItem><asp:ListItem Value="Regex">正则</asp:ListItem><asp:ListItem Value="VoteLimit">投票限制</asp:ListItem><asp:ListItem Value="URLRewriting">URL重写</asp:ListItem><asp:ListItem Value="BackUpSQLServer">备份数据库</asp:ListItem><asp:ListItem Value="RestoreSQLServer">还原数据库</asp:ListItem><asp:ListItem Value="ChangeDatabase">更改数据库</asp:ListItem><asp:ListItem Value="BackupDatabase">备份数据库</asp:ListItem><asp:ListItem Value="CompressDatabase">压缩数据库</asp:ListItem><asp:ListItem Value="Upgrade">在线升级</asp:ListItem></asp:CheckBoxList></td></tr>
<tr><td>内容模型权限：</td><td><table>
<asp:Repeater ID="RepInfo" runat="server"><ItemTemplate><tr><td><asp:TextBox ID="txtModelId" runat="server" Text='<%# Eval("ModelId") %>' style="display:none" /><%# Eval("ModelName") %></td>
<td><asp:CheckBox ID="Show" runat="server" Text="查看" /> <asp:CheckBox ID="Insert" runat="server" Text="添加" /> <asp:CheckBox ID="Update" runat="server" Text="修改" /> <asp:CheckBox ID="Delete" runat="server" Text="删除" /></td>
<td><asp:RadioButtonList ID="RadioAuditing" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">无审核权限</asp:ListItem><asp:ListItem Value="1">一审</asp:ListItem><asp:ListItem Value="2">二审</asp:ListItem><asp:ListItem Value="3">终审</asp:ListItem></asp:RadioButtonList></td></tr></ItemTemplate></asp:Repeater>
</table></td></tr>
<tr><td>表单权限：</td><td><table>
<asp:Repeater ID="RepForm" runat="server"><ItemTemplate><tr><td><asp:TextBox ID="txtFormId" runat="server" Text='<%# Eval("FormId") %>' style="display:none" /><%# Eval("FormName") %></td>
<td><asp:CheckBox ID="Show" runat="server" Text="查看" /> <asp:CheckBox ID="Insert" runat="server" Text="添加" /> <asp:CheckBox ID="Update" runat="server" Text="修改" /> <asp:CheckBox ID="Delete" runat="server" Text="删除" /></td></tr></ItemTemplate></asp:Repeater>
</table></td></tr>
<tr><td>商城权限：</td><td><asp:CheckBoxList ID="ShopPower" runat="server" RepeatColumns="6"><asp:ListItem Value="SiteShop">商城设置</asp:ListItem><asp:ListItem Value="Orders">订单</asp:ListItem><asp:ListItem Value="PaymentType">付款方式</asp:ListItem><asp:ListItem Value="PayPlatform">支付平台</asp:ListItem><asp:ListItem Value="DeliverType">配送方式</asp:ListItem><asp:ListItem Value="ShopDistributionAddress">配送地址</asp:ListItem><asp:ListItem Value="Bank">银行账户</asp:ListItem><asp:ListItem Value="CreateShopCart">生成购物车</asp:ListItem><asp:ListItem Value="CreateCheckOut">生成结算页</asp:ListItem><asp:ListItem Value="CreateDone">生成完成页</asp:ListItem></asp:CheckBoxList></td></tr>
<tr><td>OA权限：</td><td><asp:CheckBoxList ID="OAPower" runat="server" RepeatColumns="6"><asp:ListItem Value="Admin">员工</asp:ListItem><asp:ListItem Value="Department">部门</asp:ListItem><asp:ListItem Value="Post">职位</asp:ListItem><asp:ListItem Value="Flow">流程</asp:ListItem><asp:ListItem Value="DelEndFlow">删除已办结流程</asp:ListItem></asp:CheckBoxList></td></tr>
<tr><td>考试权限：</td><td><asp:CheckBoxList ID="ExamPower" runat="server" RepeatColumns="6" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
