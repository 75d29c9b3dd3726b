<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetCollectionRule.aspx.cs" Inherits="admin_Collection_SetCollectionRule" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>设置字段采集规则</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<script type="text/javascript">
function PageType() {
    var v = 0, r = document.getElementsByName("RadioPageType");
    for (var i = 0; i < r.length; i++) if (r[i].checked) v = parseInt(r[i].value);
    var rows = { 2: ["PageType2_1", "PageType2_2", "PageType2_3"], 3: ["PageType3_1", "PageType3_2"], 4: ["PageType4_1"], 5: ["PageType5_1", "PageType5_2", "PageType5_3", "PageType5_4"] };
    for (var k in rows) for (var j = 0; j < rows[k].length; j++) { var e = document.getElementById(rows[k][j]); if (e) e.style.display = (parseInt(k) == v + 1) ? "" : "none"; }
}
function GetPageCode(url, coding) {
    ObriLin_$("txtHtml").value = D.BLL.B_Collection_Common.GetPageCode(url, coding).value;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div>项目：<asp:Literal ID="LitItemName" runat="server" /> 字段：<asp:Literal ID="LitFieldName" runat="server" /></div>
<table>
<tr><td>字段开始代码</td><td><asp:TextBox ID="txtFieldBeginCode" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>字段结束代码</td><td><asp:TextBox ID="txtFieldEndCode" runat="server" TextMode="MultiLine" /> <asp:Button ID="Button1" runat="server" Text="测试字段截取" OnClick="Button1_Click" /></td></tr>
<tr><td>公共过滤器</td><td><asp:ListBox ID="ListFilter" runat="server" SelectionMode="Multiple" Rows="5"></asp:ListBox></td></tr>
<tr><td>常用过滤</td><td><asp:ListBox ID="ListCommon" runat="server" SelectionMode="Multiple" Rows="5"><asp:ListItem Value="html">全部HTML标签</asp:ListItem><asp:ListItem Value="a">链接 a</asp:ListItem><asp:ListItem Value="script">脚本 script</asp:ListItem><asp:ListItem Value="style">样式 style</asp:ListItem><asp:ListItem Value="iframe">框架 iframe</asp:ListItem><asp:ListItem Value="object">对象 object</asp:ListItem><asp:ListItem Value="div">div</asp:ListItem><asp:ListItem Value="span">span</asp:ListItem><asp:ListItem Value="font">font</asp:ListItem><asp:ListItem Value="img">图片 img</asp:ListItem><asp:ListItem Value="table">表格 table</asp:ListItem><asp:ListItem Value="p">段落 p</asp:ListItem></asp:ListBox></td></tr>
<tr><td>分页类型</td><td><asp:RadioButtonList ID="RadioPageType" runat="server" RepeatDirection="Horizontal" onclick="PageType()"><asp:ListItem Value="0" Selected="True">单页</asp:ListItem><asp:ListItem Value="1">下一页链接</asp:ListItem><asp:ListItem Value="2">指定地址（{$ID} 换为编号）</asp:ListItem><asp:ListItem Value="3">地址列表</asp:ListItem><asp:ListItem Value="4">分页区域的链接</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="PageType2_1" runat="server" style="display:none"><td>“下一页”URL开始代码</td><td><asp:TextBox ID="txtPageCodeUrlBegin" runat="server" TextMode="MultiLine" /></td></tr>
<tr id="PageType2_2" runat="server" style="display:none"><td>“下一页”URL结束代码</td><td><asp:TextBox ID="txtPageCodeUrlEnd" runat="server" TextMode="MultiLine" /></td></tr>
<tr id="PageType2_3" runat="server" style="display:none"><td></td><td><asp:Button ID="Button5" runat="server" Text="测试“下一页”地址" OnClick="Button5_Click" /></td></tr>
<tr id="PageType3_1" runat="server" style="display:none"><td>URL地址</td><td><asp:TextBox ID="txtDesignatedUrl" runat="server" Width="400" /></td></tr>
<tr id="PageType3_2" runat="server" style="display:none"><td>ID范围</td><td><asp:TextBox ID="txtScopeBegin" runat="server" Text="0" /> 到 <asp:TextBox ID="txtScopeEnd" runat="server" Text="0" /></td></tr>
<tr id="PageType4_1" runat="server" style="display:none"><td>URL列表（每行一个）</td><td><asp:TextBox ID="txtUrlList" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></td></tr>
<tr id="PageType5_1" runat="server" style="display:none"><td>分页区域开始代码</td><td><asp:TextBox ID="txtPaingBegin" runat="server" TextMode="MultiLine" /></td></tr>
<tr id="PageType5_2" runat="server" style="display:none"><td>分页区域结束代码</td><td><asp:TextBox ID="txtPaingEnd" runat="server" TextMode="MultiLine" /></td></tr>
<tr id="PageType5_3" runat="server" style="display:none"><td>分页链接开始/结束代码</td><td><asp:TextBox ID="txtLinkBegin" runat="server" /> <asp:TextBox ID="txtLinkEnd" runat="server" /></td></tr>
<tr id="PageType5_4" runat="server" style="display:none"><td></td><td><asp:Button ID="Button2" runat="server" Text="测试分页链接" OnClick="Button2_Click" /></td></tr>
</table>
<div><span id="Tabs0" runat="server">截取结果</span> <span id="Tabs1" runat="server" style="display:none">地址结果</span></div>
<div><asp:HyperLink ID="HyperLink1" runat="server">打开页面</asp:HyperLink> <asp:Literal ID="Literal1" runat="server" /></div>
<asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="15" Columns="100" />
<div><asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button3_Click" /></div>
</form>
</body>
</html>
