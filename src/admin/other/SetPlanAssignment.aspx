<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetPlanAssignment.aspx.cs" Inherits="admin_other_SetPlanAssignment" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<script type="text/javascript">
function SelPlanType(list, prefix) {
    var inputs = document.getElementById(list).getElementsByTagName('input'), value = '';
    for (var i = 0; i < inputs.length; i++) if (inputs[i].checked) value = inputs[i].value;
    var divs = document.getElementsByTagName('div');
    for (var i = 0; i < divs.length; i++) if (divs[i].id.indexOf(prefix) == 0) divs[i].style.display = divs[i].id == prefix + value ? '' : 'none';
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><asp:Image ID="P_Go" runat="server" /> 计划任务 <a href="PlanAssignmentList.aspx">返回列表</a></div>
<table>
<tr><td>任务名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>任务类型</td><td><asp:RadioButtonList ID="RadPlanType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" onclick="SelPlanType('RadPlanType','ExecContent_')">
<asp:ListItem Value="1" Selected="True">生成首页</asp:ListItem><asp:ListItem Value="2">生成模型页</asp:ListItem><asp:ListItem Value="3">生成栏目页</asp:ListItem><asp:ListItem Value="4">采集</asp:ListItem><asp:ListItem Value="13">列表采集</asp:ListItem><asp:ListItem Value="6">生成单页</asp:ListItem><asp:ListItem Value="7">标签生成文件</asp:ListItem><asp:ListItem Value="8">生成查询文件</asp:ListItem><asp:ListItem Value="9">按模型生成内容页</asp:ListItem><asp:ListItem Value="10">按栏目生成内容页</asp:ListItem><asp:ListItem Value="11">删除过期内容</asp:ListItem><asp:ListItem Value="12">URL地址</asp:ListItem><asp:ListItem Value="14">删除备份文件</asp:ListItem><asp:ListItem Value="20">自定义SQL</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>任务内容</td><td>
<div id="ExecContent_1"><asp:RadioButtonList ID="radCreateMobile1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">PC端</asp:ListItem><asp:ListItem Value="1">手机端</asp:ListItem></asp:RadioButtonList></div>
<div id="ExecContent_2"><asp:CheckBoxList ID="CheckInfoModel" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /> <asp:RadioButtonList ID="radCreateMobile2" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">PC端</asp:ListItem><asp:ListItem Value="1">手机端</asp:ListItem></asp:RadioButtonList></div>
<div id="ExecContent_3"><asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate><div><%# Eval("ModelName") %><asp:TextBox ID="txtModelId" runat="server" Text='<%# Eval("ModelId") %>' style="display:none" />：<asp:RadioButtonList ID="RadioCreate" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">不生成</asp:ListItem><asp:ListItem Value="1">生成选中的栏目</asp:ListItem></asp:RadioButtonList> <asp:CheckBoxList ID="CheckColumn" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" ClientIDMode="AutoID" /></div></ItemTemplate></asp:Repeater>
<asp:RadioButtonList ID="radCreateMobile3" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">PC端</asp:ListItem><asp:ListItem Value="1">手机端</asp:ListItem></asp:RadioButtonList></div>
<div id="ExecContent_4"><asp:CheckBoxList ID="CheckCollection" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></div>
<div id="ExecContent_13"><asp:CheckBoxList ID="CheckCollectionListData" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></div>
<div id="ExecContent_6"><asp:CheckBoxList ID="CheckSinglepage" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /> <asp:RadioButtonList ID="radCreateMobile6" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">PC端</asp:ListItem><asp:ListItem Value="1">手机端</asp:ListItem></asp:RadioButtonList></div>
<div id="ExecContent_7"><asp:CheckBoxList ID="CheckLabelFile" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></div>
<div id="ExecContent_8"><asp:CheckBoxList ID="CheckSearch" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></div>
<div id="ExecContent_9"><asp:Repeater ID="RepModelInfo" runat="server"><ItemTemplate><div><%# Eval("ModelName") %><asp:TextBox ID="txtModelId" runat="server" Text='<%# Eval("ModelId") %>' style="display:none" />：最新 <asp:TextBox ID="txtNum" runat="server" Text="0" Width="50" /> 条</div></ItemTemplate></asp:Repeater>
<asp:RadioButtonList ID="radCreateMobile9" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">PC端</asp:ListItem><asp:ListItem Value="1">手机端</asp:ListItem></asp:RadioButtonList></div>
<div id="ExecContent_10"><asp:Repeater ID="RepColumnInfo" runat="server" OnItemDataBound="RepModelColumn_ItemDataBound"><ItemTemplate><div><%# Eval("ModelName") %><asp:TextBox ID="txtModelId" runat="server" Text='<%# Eval("ModelId") %>' style="display:none" />：<asp:CheckBoxList ID="CheckColumn" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" ClientIDMode="AutoID" /> 最新 <asp:TextBox ID="txtNum" runat="server" Text="0" Width="50" /> 条</div></ItemTemplate></asp:Repeater>
<asp:RadioButtonList ID="radCreateMobile10" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">PC端</asp:ListItem><asp:ListItem Value="1">手机端</asp:ListItem></asp:RadioButtonList></div>
<div id="ExecContent_11">删除早于 <asp:TextBox ID="txtDelDate" runat="server" /> 的内容</div>
<div id="ExecContent_12">URL <asp:TextBox ID="txtUrl" runat="server" Width="400" /></div>
<div id="ExecContent_14">目录 <asp:TextBox ID="txtFolder" runat="server" /> 文件 <asp:TextBox ID="txtFile" runat="server" /> 保留天数 <asp:TextBox ID="txtbackdays" runat="server" /></div>
<div id="ExecContent_20">SQL <asp:TextBox ID="txtSql" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
</td></tr>
<tr><td>执行计划</td><td><asp:RadioButtonList ID="RadExecPlan" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" onclick="SelPlanType('RadExecPlan','ExecPlan_')">
<asp:ListItem Value="1" Selected="True">每天</asp:ListItem><asp:ListItem Value="2">每周</asp:ListItem><asp:ListItem Value="3">每月</asp:ListItem><asp:ListItem Value="4">一次性</asp:ListItem><asp:ListItem Value="5">每小时</asp:ListItem><asp:ListItem Value="6">每分钟</asp:ListItem>
</asp:RadioButtonList>
<div id="ExecPlan_1"><asp:RadioButton ID="RadDayRunPlan1" runat="server" GroupName="day" Checked="true" Text="每天" /> <asp:RadioButton ID="RadDayRunPlan2" runat="server" GroupName="day" Text="工作日" /> <asp:RadioButton ID="RadDayRunPlan3" runat="server" GroupName="day" Text="每隔" /> <asp:TextBox ID="txtDay" runat="server" Width="40" /> 天</div>
<div id="ExecPlan_2">每 <asp:TextBox ID="txtWeekNum" runat="server" Text="1" Width="40" /> 周的 <asp:CheckBoxList ID="CheckWeek" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">星期一</asp:ListItem><asp:ListItem Value="2">星期二</asp:ListItem><asp:ListItem Value="3">星期三</asp:ListItem><asp:ListItem Value="4">星期四</asp:ListItem><asp:ListItem Value="5">星期五</asp:ListItem><asp:ListItem Value="6">星期六</asp:ListItem><asp:ListItem Value="0">星期日</asp:ListItem></asp:CheckBoxList></div>
<div id="ExecPlan_3"><asp:RadioButton ID="RadPlan31" runat="server" GroupName="month" Checked="true" Text="第" /> <asp:TextBox ID="TextBox3" runat="server" Text="1" Width="40" /> 日　<asp:RadioButton ID="RadPlan32" runat="server" GroupName="month" Text="第" />
<asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="1">一</asp:ListItem><asp:ListItem Value="2">二</asp:ListItem><asp:ListItem Value="3">三</asp:ListItem><asp:ListItem Value="4">四</asp:ListItem><asp:ListItem Value="5">五</asp:ListItem></asp:DropDownList> 周的
<asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="1">星期一</asp:ListItem><asp:ListItem Value="2">星期二</asp:ListItem><asp:ListItem Value="3">星期三</asp:ListItem><asp:ListItem Value="4">星期四</asp:ListItem><asp:ListItem Value="5">星期五</asp:ListItem><asp:ListItem Value="6">星期六</asp:ListItem><asp:ListItem Value="0">星期日</asp:ListItem></asp:DropDownList>
月份：<asp:CheckBoxList ID="CheckMonth" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="11">11</asp:ListItem><asp:ListItem Value="12">12</asp:ListItem></asp:CheckBoxList></div>
<div id="ExecPlan_4"></div>
<div id="ExecPlan_5">每 <asp:TextBox ID="txtTimePlan5" runat="server" Text="1" Width="40" /> 小时</div>
<div id="ExecPlan_6">每 <asp:TextBox ID="txtTimePlan6" runat="server" Text="1" Width="40" /> 分钟</div>
</td></tr>
<tr><td>开始时间</td><td><asp:TextBox ID="txtStartTime" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
<asp:Literal ID="LitMsg" runat="server" Text="<script>SelPlanType('RadPlanType','ExecContent_');SelPlanType('RadExecPlan','ExecPlan_');</script>" />
</form>
</body>
</html>
