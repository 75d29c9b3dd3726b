<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetVoteLimit.aspx.cs" Inherits="admin_other_SetVoteLimit" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="VoteLimitList.aspx">投票限制方案</a> &gt;&gt; 设置方案
<table>
<tr><td>方案名称：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>限制时间：</td><td><asp:RadioButtonList ID="IsUnlockTime" runat="server" RepeatDirection="Horizontal" onclick="document.getElementById('DivTime').style.display=this.querySelector('input:checked').value=='True'?'':'none'"><asp:ListItem Value="False" Selected="True">不限</asp:ListItem><asp:ListItem Value="True">限制</asp:ListItem></asp:RadioButtonList>
<div id="DivTime" runat="server" style="display:none">开始：<asp:TextBox ID="txtStartTime" runat="server" /> 结束：<asp:TextBox ID="txtEndTime" runat="server" /></div></td></tr>
<tr><td>投票者：</td><td><asp:RadioButtonList ID="IsGuest" runat="server" RepeatDirection="Horizontal" onclick="var g=this.querySelector('input:checked').value=='True';document.getElementById('DivUser').style.display=g?'none':'';document.getElementById('DivAdd').style.display=g?'':'none'"><asp:ListItem Value="True" Selected="True">游客</asp:ListItem><asp:ListItem Value="False">会员</asp:ListItem></asp:RadioButtonList>
<div id="DivUser" runat="server" style="display:none">会员组：<asp:CheckBoxList ID="CheckUserGroup" runat="server" RepeatDirection="Horizontal" /></div>
<div id="DivAdd" runat="server">限制方式：<asp:RadioButtonList ID="IsAdd" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">Cookie</asp:ListItem><asp:ListItem Value="2">IP</asp:ListItem><asp:ListItem Value="3">Cookie+IP</asp:ListItem></asp:RadioButtonList></div></td></tr>
<tr><td>重复投票：</td><td><asp:RadioButtonList ID="IsReset" runat="server" RepeatDirection="Horizontal" onclick="document.getElementById('DivReset').style.display=this.querySelector('input:checked').value=='True'?'':'none'"><asp:ListItem Value="False" Selected="True">不允许</asp:ListItem><asp:ListItem Value="True">允许</asp:ListItem></asp:RadioButtonList>
<div id="DivReset" runat="server" style="display:none">间隔：<asp:TextBox ID="txtMinutes" runat="server" Text="0" /> 分钟</div></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
