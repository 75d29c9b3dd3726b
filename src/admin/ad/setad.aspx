<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setad.aspx.cs" Inherits="admin_ad_Setad" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<script type="text/javascript">
function SelType() {
    var t = document.querySelector("#RadioShowType input:checked").value;
    for (var i = 1; i <= 4; i++) ObriLin_$("Type" + i).style.display = (t == i ? "" : "none");
}
</script>
<asp:Image ID="P_Go" runat="server" /> <a href="adzonelist.aspx">广告位管理</a> &gt;&gt; <asp:Literal ID="Literal1" runat="server" /> &gt;&gt; 设置广告
<table>
<tr><td>广告名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>广告类型：</td><td><asp:RadioButtonList ID="RadioShowType" runat="server" RepeatDirection="Horizontal" onclick="SelType()"><asp:ListItem Value="1" Selected="True">图片</asp:ListItem><asp:ListItem Value="2">Flash</asp:ListItem><asp:ListItem Value="3">文字</asp:ListItem><asp:ListItem Value="4">代码</asp:ListItem></asp:RadioButtonList></td></tr>
<tbody id="Type1">
<tr><td>图片地址：</td><td><asp:TextBox ID="txtImage" runat="server" /></td></tr>
<tr><td>链接地址：</td><td><asp:TextBox ID="txtImageUrl" runat="server" /></td></tr>
<tr><td>宽 × 高：</td><td><asp:TextBox ID="txtImageWidth" runat="server" Text="468" /> × <asp:TextBox ID="txtImageHeight" runat="server" Text="60" /></td></tr>
<tr><td>说明：</td><td><asp:TextBox ID="txtImageMemo" runat="server" /></td></tr>
</tbody>
<tbody id="Type2" style="display:none">
<tr><td>Flash地址：</td><td><asp:TextBox ID="txtFlash" runat="server" /></td></tr>
<tr><td>宽 × 高：</td><td><asp:TextBox ID="txtFlashWidth" runat="server" Text="468" /> × <asp:TextBox ID="txtFlashHeight" runat="server" Text="60" /></td></tr>
<tr><td>背景透明：</td><td><asp:RadioButtonList ID="RadioTransparent" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示菜单：</td><td><asp:RadioButtonList ID="RadioMenu" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
</tbody>
<tbody id="Type3" style="display:none">
<tr><td>文字内容：</td><td><asp:TextBox ID="txtText" runat="server" /></td></tr>
<tr><td>链接地址：</td><td><asp:TextBox ID="txtTextUrl" runat="server" /></td></tr>
<tr><td>样式类名：</td><td><asp:TextBox ID="txtTextClass" runat="server" /></td></tr>
</tbody>
<tbody id="Type4" style="display:none">
<tr><td>广告代码：</td><td><asp:TextBox ID="txtCode" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
</tbody>
<tr><td>权重：</td><td><asp:TextBox ID="txtPriority" runat="server" Text="1" /></td></tr>
<tr><td>显示次数：</td><td><asp:TextBox ID="txtShowNum" runat="server" Text="0" /></td></tr>
<tr><td>限时投放：</td><td><asp:RadioButtonList ID="IsTimeLimit" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList>
 <asp:TextBox ID="txtStartTime" runat="server" /> 至 <asp:TextBox ID="txtEndTime" runat="server" /></td></tr>
<tr><td>审核：</td><td><asp:RadioButtonList ID="RadioAuditing" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">等待审核</asp:ListItem><asp:ListItem Value="2" Selected="True">审核通过</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
<asp:Literal ID="LitMsg" runat="server" />
</form>
</body>
</html>
