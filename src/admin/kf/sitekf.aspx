<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sitekf.aspx.cs" Inherits="admin_kf_sitekf" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 在线客服参数 <a href="createrobot.aspx">生成机器人聊天界面</a>
<table>
<tr><td>开启在线客服</td><td><asp:RadioButtonList ID="IsOnline" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">开启</asp:ListItem><asp:ListItem Value="False">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>客服不在线时</td><td><asp:RadioButtonList ID="IsMessage" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">可以留言</asp:ListItem><asp:ListItem Value="0">不能留言</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>结束时清除聊天记录</td><td><asp:RadioButtonList ID="ClearMessage" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>机器人名称</td><td><asp:TextBox ID="txtRobotName" runat="server" /></td></tr>
<tr><td>机器人欢迎语</td><td><asp:TextBox ID="txtRobotWelcome" runat="server" Width="400" /></td></tr>
<tr><td>机器人不懂时的回答</td><td><asp:TextBox ID="txtRobotNotLanguage" runat="server" Width="400" /></td></tr>
<tr><td>留言的最多字数</td><td><asp:TextBox ID="txtWordCount" runat="server" /></td></tr>
<tr><td>链接模板</td><td><asp:TextBox ID="txtUrlTemplate" runat="server" /></td></tr>
<tr><td>机器人聊天模板</td><td><asp:TextBox ID="txtRobotTemplate" runat="server" /></td></tr>
<tr><td>人工客服聊天模板</td><td><asp:TextBox ID="txtPeopleTemplate" runat="server" /></td></tr>
<tr><td>聊天窗口宽度</td><td><asp:TextBox ID="txtWidth" runat="server" /></td></tr>
<tr><td>聊天窗口高度</td><td><asp:TextBox ID="txtHeight" runat="server" /></td></tr>
<tr><td>生成目录</td><td><asp:TextBox ID="txtFolder" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
