<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setcollection2.aspx.cs" Inherits="admin_Collection_SetCollection2" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>设置列表页采集</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<script type="text/javascript">
function PageType() {
    var v = 0, r = document.getElementsByName("RadioPageType");
    for (var i = 0; i < r.length; i++) if (r[i].checked) v = parseInt(r[i].value);
    var rows = { 2: ["PageType2_1", "PageType2_2", "PageType2_3"], 3: ["PageType3_1", "PageType3_2"], 4: ["PageType4_1"], 5: ["PageType5_1", "PageType5_2", "PageType5_3", "PageType5_4"] };
    for (var k in rows) for (var j = 0; j < rows[k].length; j++) { var e = document.getElementById(rows[k][j]); if (e) e.style.display = (parseInt(k) == v + 1) ? "" : "none"; }
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div><asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitItem" runat="server" /></div>
<div>项目：<asp:Literal ID="LitItemName" runat="server" /></div>
<table>
<tr><td>列表开始代码</td><td><asp:TextBox ID="txtListBeginCode" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>列表结束代码</td><td><asp:TextBox ID="txtListEndCode" runat="server" TextMode="MultiLine" /> <asp:Button ID="Button1" runat="server" Text="测试列表截取" OnClick="Button1_Click" /></td></tr>
<tr><td>链接开始代码</td><td><asp:TextBox ID="txtUrlBeginCode" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>链接结束代码</td><td><asp:TextBox ID="txtUrlEndCode" runat="server" TextMode="MultiLine" /> <asp:Button ID="Button2" runat="server" Text="测试链接截取" OnClick="Button2_Click" /></td></tr>
<tr><td>链接替换</td><td>把 <asp:TextBox ID="txtLinkOldCode" runat="server" /> 换成 <asp:TextBox ID="txtLinkNewCode" runat="server" /></td></tr>
<tr><td>分页类型</td><td><asp:RadioButtonList ID="RadioPageType" runat="server" RepeatDirection="Horizontal" onclick="PageType()"><asp:ListItem Value="0" Selected="True">单页</asp:ListItem><asp:ListItem Value="1">下一页链接</asp:ListItem><asp:ListItem Value="2">指定地址（{$ID} 换为编号）</asp:ListItem><asp:ListItem Value="3">地址列表</asp:ListItem><asp:ListItem Value="4">分页区域的链接</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="PageType2_1" runat="server" style="display:none"><td>“下一页”URL开始代码</td><td><asp:TextBox ID="txtPageCodeUrlBegin" runat="server" TextMode="MultiLine" /></td></tr>
<tr id="PageType2_2" runat="server" style="display:none"><td>“下一页”URL结束代码</td><td><asp:TextBox ID="txtPageCodeUrlEnd" runat="server" TextMode="MultiLine" /></td></tr>
<tr id="PageType2_3" runat="server" style="display:none"><td></td><td><asp:Button ID="Button5" runat="server" Text="测试“下一页”地址" OnClick="Button5_Click" /></td></tr>
<tr id="PageType3_1" runat="server" style="display:none"><td>URL地址</td><td><asp:TextBox ID="txtDesignatedUrl" runat="server" Width="400" /></td></tr>
<tr id="PageType3_2" runat="server" style="display:none"><td>ID范围</td><td><asp:TextBox ID="txtScopeBegin" runat="server" Text="0" /> 到 <asp:TextBox ID="txtScopeEnd" runat="server" Text="0" /></td></tr>
<tr id="PageType4_1" runat="server" style="display:none"><td>URL列表（每行一个）</td><td><asp:TextBox ID="txtUrlList" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></td></tr>
<tr id="PageType5_1" runat="server" style="display:none"><td></td><td></td></tr>
<tr id="PageType5_2" runat="server" style="display:none"><td></td><td></td></tr>
<tr id="PageType5_3" runat="server" style="display:none"><td></td><td></td></tr>
<tr id="PageType5_4" runat="server" style="display:none"><td></td><td></td></tr>
</table>
<div><span id="Tabs0" runat="server">截取结果</span> <span id="Tabs1" runat="server" style="display:none">地址结果</span></div>
<div><asp:HyperLink ID="HyperLink1" runat="server">打开页面</asp:HyperLink> <asp:LinkButton ID="LinkButton1" runat="server" Text="获取列表页源代码" OnClick="LinkButton1_Click" /></div>
<asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="15" Columns="100" />
<div><asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button4_Click" /> <asp:Button ID="Button4" runat="server" Text="保存并进入下一步" OnClick="Button4_Click" /></div>
<asp:Literal ID="LitMsg" runat="server" />
</form>
</body>
</html>
