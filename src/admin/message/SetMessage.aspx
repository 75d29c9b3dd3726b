<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetMessage.aspx.cs" Inherits="admin_message_SetMessage" %>
<%@ Register Src="LeftMessage.ascx" TagName="LeftMessage" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>发送短信</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<uc1:LeftMessage ID="LeftMessage1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> 站内短信 » 发送短信 <a href="SetMessage.aspx">发送短信</a> <a href="MessageList.aspx">短信列表</a> <a href="Recycle.aspx">回收站</a>
<asp:Literal ID="LitJs" runat="server" />
<table>
<tr><td>收件人</td><td><asp:RadioButton ID="RadUserName" runat="server" GroupName="Receive" Text="指定会员" Checked="true" /> <asp:TextBox ID="txtUserName" runat="server" /> 多个用英文逗号分隔<br />
<asp:RadioButton ID="RadUserGroup" runat="server" GroupName="Receive" Text="指定会员组" />
<asp:DataList ID="dlGroupIdStr" runat="server" RepeatDirection="Horizontal"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" Text='<%# Eval("GroupName") %>' /><asp:HiddenField ID="hidGroupId" runat="server" Value='<%# Eval("UserGroupId") %>' /></ItemTemplate></asp:DataList>
<asp:RadioButton ID="RadAllUser" runat="server" GroupName="Receive" Text="所有会员" /></td></tr>
<tr><td>主题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /><asp:Literal ID="LitContent" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" />
</form>
</body>
</html>
