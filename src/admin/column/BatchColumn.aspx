<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BatchColumn.aspx.cs" Inherits="admin_column_BatchColumn" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<asp:Literal ID="LitJs" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="ColumnList.aspx">栏目管理</a> &gt;&gt; 批量添加栏目
<table>
<tr><td>上级栏目</td><td><asp:DropDownList ID="dropParentId" runat="server"><asp:ListItem Value="0">无（作为顶级栏目）</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>栏目中文名（一行一个）</td><td><asp:TextBox ID="txtCnColumn" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>栏目英文名（一行一个，与中文名对应）</td><td><asp:TextBox ID="txtEnColumn" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>栏目图片</td><td><asp:TextBox ID="txtImage" runat="server" /> 上传目录 <asp:TextBox ID="FilePicPath" runat="server" /></td></tr>
<tr><td>栏目类型</td><td><asp:RadioButtonList ID="IsOut" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True" Selected="True">内部栏目</asp:ListItem><asp:ListItem Value="False">外部链接</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="OurUrl" runat="server"><td>外部地址</td><td><asp:TextBox ID="txtOutURL" runat="server" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
<tr><td>栏目描述</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtOrderId" runat="server" Text="0" /></td></tr>
<tr><td>点击数</td><td><asp:TextBox ID="txtClick" runat="server" Text="0" /></td></tr>
<tr><td>栏目模板</td><td><asp:RadioButtonList ID="IsColumnTemplate" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True" Selected="True">使用默认模板</asp:ListItem><asp:ListItem Value="False">指定模板</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="ShowColumnTemplate" runat="server"><td>栏目页模板</td><td><asp:TextBox ID="txtColumnTemplate" runat="server" /></td></tr>
<tr id="ShowInfoTemplate" runat="server"><td>内容页模板</td><td><asp:TextBox ID="txtInfoTemplate" runat="server" /></td></tr>
<tr id="ShowColumnTemplate1" runat="server"><td>手机栏目页模板</td><td><asp:TextBox ID="txtMobileColumnTemplate" runat="server" /></td></tr>
<tr id="ShowInfoTemplate1" runat="server"><td>手机内容页模板</td><td><asp:TextBox ID="txtMobileInfoTemplate" runat="server" /></td></tr>
<tr id="ShowColumnTemplate2" runat="server"><td>微信栏目页模板</td><td><asp:TextBox ID="txtWeiXinColumnTemplate" runat="server" /></td></tr>
<tr id="ShowInfoTemplate2" runat="server"><td>微信内容页模板</td><td><asp:TextBox ID="txtWeiXinInfoTemplate" runat="server" /></td></tr>
<tr><td>生成栏目页</td><td><asp:RadioButtonList ID="IsCreate" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>生成内容页</td><td><asp:RadioButtonList ID="CreateInfoPage" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>栏目页目录</td><td><asp:DropDownList ID="ColumnSaveDir" runat="server"><asp:ListItem Value="0">栏目英文名/</asp:ListItem><asp:ListItem Value="1">上级目录/栏目英文名/</asp:ListItem><asp:ListItem Value="2">根目录/</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>栏目页扩展名</td><td><asp:RadioButtonList ID="ColumnExpandName" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:RadioButtonList></td></tr>
<tr><td>内容页目录</td><td><asp:DropDownList ID="InfoSaveDir" runat="server"><asp:ListItem Value="0">栏目目录/年月日/</asp:ListItem><asp:ListItem Value="1">栏目目录/</asp:ListItem><asp:ListItem Value="2">栏目目录/年月/</asp:ListItem><asp:ListItem Value="3">自定义</asp:ListItem></asp:DropDownList> 自定义 <asp:TextBox ID="txtDiyInfoSaveDir" runat="server" /></td></tr>
<tr><td>内容页扩展名</td><td><asp:RadioButtonList ID="InfoExpandName" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:RadioButtonList></td></tr>
<tr><td>允许录入内容</td><td><asp:RadioButtonList ID="IsAddData" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>会员录入权限</td><td><asp:CheckBox ID="checkboxAll" runat="server" Text="全选" /> <asp:CheckBox ID="CheckBox3" runat="server" Text="列表" /> <asp:CheckBox ID="CheckBox1" runat="server" Text="添加" /> <asp:CheckBox ID="CheckBox2" runat="server" Text="修改" /><asp:Repeater ID="RepUserGroup" runat="server"><HeaderTemplate><table><tr><th>组</th><th>列表</th><th>添加</th><th>修改</th></tr></HeaderTemplate><ItemTemplate><tr><td><%# Eval("GroupName") %><asp:TextBox ID="txtUserGroupId" runat="server" Text='<%# Eval("UserGroupId") %>' style="display:none" /></td><td><asp:CheckBox ID="CheckList" runat="server" /></td><td><asp:CheckBox ID="CheckInsert" runat="server" /></td><td><asp:CheckBox ID="CheckEdit" runat="server" /></td></tr></ItemTemplate><FooterTemplate></table></FooterTemplate></asp:Repeater></td></tr>
<tr><td>管理员录入权限</td><td><asp:Repeater ID="RepAdminGroup" runat="server"><HeaderTemplate><table><tr><th>组</th><th>列表</th><th>添加</th><th>修改</th></tr></HeaderTemplate><ItemTemplate><tr><td><%# Eval("GroupName") %><asp:TextBox ID="txtPowerId" runat="server" Text='<%# Eval("PowerId") %>' style="display:none" /></td><td><asp:CheckBox ID="CheckList" runat="server" /></td><td><asp:CheckBox ID="CheckInsert" runat="server" /></td><td><asp:CheckBox ID="CheckEdit" runat="server" /></td></tr></ItemTemplate><FooterTemplate></table></FooterTemplate></asp:Repeater></td></tr>
<tr><td>IP限制</td><td><asp:RadioButtonList ID="RadioIpLimit" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">不限制</asp:ListItem><asp:ListItem Value="1">限制</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>栏目浏览权限</td><td><asp:RadioButtonList ID="RadioReadColumn" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">开放</asp:ListItem><asp:ListItem Value="1">会员</asp:ListItem><asp:ListItem Value="2">指定会员组</asp:ListItem></asp:RadioButtonList> <asp:CheckBoxList ID="CheckUserGroup" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
<tr><td>内容浏览</td><td><asp:RadioButton ID="ReadInfo1" runat="server" GroupName="ReadInfo" Text="按栏目权限" Checked="True" /> <asp:RadioButton ID="ReadInfo2" runat="server" GroupName="ReadInfo" Text="按内容设置" /></td></tr>
<tr><td>内容审核</td><td><asp:RadioButtonList ID="RadAuditing" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">需审核</asp:ListItem><asp:ListItem Value="1">不需审核</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>阅读内容扣</td><td><asp:Literal ID="LitPoint3" runat="server" /> <asp:TextBox ID="txtConsumePoint" runat="server" Text="0" /> <asp:Literal ID="LitPoint4" runat="server" /></td></tr>
<tr><td>阅读重复收费</td><td><asp:RadioButton ID="RefrainCharge1" runat="server" GroupName="RefrainCharge" Text="不重复收费" Checked="True" /><br /><asp:RadioButton ID="RefrainCharge2" runat="server" GroupName="RefrainCharge" Text="距上次收费时间" /> <asp:TextBox ID="txtRefrainChargeHour" runat="server" Text="24" /> 小时后重新收费<br /><asp:RadioButton ID="RefrainCharge3" runat="server" GroupName="RefrainCharge" Text="重复查看次数" /> <asp:TextBox ID="txtRefrainChargeNum" runat="server" Text="10" /> 次后重新收费<br /><asp:RadioButton ID="RefrainCharge4" runat="server" GroupName="RefrainCharge" Text="两者都满足时" /><br /><asp:RadioButton ID="RefrainCharge5" runat="server" GroupName="RefrainCharge" Text="两者满足其一时" /><br /><asp:RadioButton ID="RefrainCharge6" runat="server" GroupName="RefrainCharge" Text="每次都收费" /></td></tr>
<tr><td>阅读分成比例</td><td><asp:TextBox ID="txtPointProportion" runat="server" Text="0" /> % <asp:Literal ID="LitPoint5" runat="server" /></td></tr>
<tr><td>下载内容扣</td><td><asp:Literal ID="LitPoint6" runat="server" /> <asp:TextBox ID="txtFileConsumePoint" runat="server" Text="0" /> <asp:Literal ID="LitPoint7" runat="server" /></td></tr>
<tr><td>下载重复收费</td><td><asp:RadioButton ID="FileRefrainCharge1" runat="server" GroupName="FileRefrainCharge" Text="不重复收费" Checked="True" /><br /><asp:RadioButton ID="FileRefrainCharge2" runat="server" GroupName="FileRefrainCharge" Text="距上次收费时间" /> <asp:TextBox ID="txtFileRefrainChargeHour" runat="server" Text="24" /> 小时后重新收费<br /><asp:RadioButton ID="FileRefrainCharge3" runat="server" GroupName="FileRefrainCharge" Text="重复查看次数" /> <asp:TextBox ID="txtFileRefrainChargeNum" runat="server" Text="10" /> 次后重新收费<br /><asp:RadioButton ID="FileRefrainCharge4" runat="server" GroupName="FileRefrainCharge" Text="两者都满足时" /><br /><asp:RadioButton ID="FileRefrainCharge5" runat="server" GroupName="FileRefrainCharge" Text="两者满足其一时" /><br /><asp:RadioButton ID="FileRefrainCharge6" runat="server" GroupName="FileRefrainCharge" Text="每次都收费" /></td></tr>
<tr><td>下载分成比例</td><td><asp:TextBox ID="txtFilePointProportion" runat="server" Text="0" /> % <asp:Literal ID="LitPoint8" runat="server" /></td></tr>
<tr><td>扩展字段一（数字）</td><td><asp:TextBox ID="txtExpandField1" runat="server" Text="0" /></td></tr>
<tr><td>扩展字段二（数字）</td><td><asp:TextBox ID="txtExpandField2" runat="server" Text="0" /></td></tr>
<tr><td>扩展字段三</td><td><asp:TextBox ID="txtExpandField3" runat="server" /></td></tr>
<tr><td>扩展字段四</td><td><asp:TextBox ID="txtExpandField4" runat="server" /></td></tr>
<tr><td>扩展字段五</td><td><asp:TextBox ID="txtExpandField5" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /><asp:Literal ID="LitContent" runat="server" /></td></tr>
<tr><td>扩展字段六</td><td><asp:TextBox ID="txtExpandField6" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /><asp:Literal ID="LitContent6" runat="server" /></td></tr>
<tr><td>扩展字段七</td><td><asp:TextBox ID="txtExpandField7" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /><asp:Literal ID="LitContent7" runat="server" /></td></tr>
<tr><td>扩展字段八</td><td><asp:TextBox ID="txtExpandField8" runat="server" /></td></tr>
<tr><td>扩展字段九</td><td><asp:TextBox ID="txtExpandField9" runat="server" /></td></tr>
<tr><td>扩展字段十</td><td><asp:TextBox ID="txtExpandField10" runat="server" /></td></tr>
<tr><td>使用扩展字段</td><td><asp:RadioButtonList ID="RadIsExpandHtml" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="ParentExpand" runat="server"><td>继承上级扩展字段</td><td><asp:RadioButtonList ID="RadioIsParentExpand" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="InsertWeb" runat="server"><td>投稿界面</td><td><asp:CheckBoxList ID="CheckInsertWeb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
</table>
<asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="Button2_Click" />
</form>
</body>
</html>
