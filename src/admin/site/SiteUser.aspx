<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SiteUser.aspx.cs" Inherits="admin_site_SiteUser" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>EditorType</td><td><asp:RadioButtonList ID="EditorType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="CKEditor" Selected="True">CKEditor</asp:ListItem><asp:ListItem Value="UBB">UBB</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsAnonymityComment</td><td><asp:CheckBox ID="IsAnonymityComment" runat="server" /></td></tr>
<tr><td>IsAuditingComment</td><td><asp:CheckBox ID="IsAuditingComment" runat="server" /></td></tr>
<tr><td>IsCommentVer</td><td><asp:CheckBox ID="IsCommentVer" runat="server" /></td></tr>
<tr><td>IsEmailOne</td><td><asp:RadioButtonList ID="IsEmailOne" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsEmailVer</td><td><asp:RadioButtonList ID="IsEmailVer" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsExpandInfo</td><td><asp:RadioButtonList ID="IsExpandInfo" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsInvite</td><td><asp:RadioButtonList ID="IsInvite" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsLoginVer</td><td><asp:RadioButtonList ID="IsLoginVer" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsQuestion</td><td><asp:CheckBox ID="IsQuestion" runat="server" /></td></tr>
<tr><td>IsReg</td><td><asp:RadioButtonList ID="IsReg" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsRegEmail</td><td><asp:CheckBox ID="IsRegEmail" runat="server" /></td></tr>
<tr><td>IsRegVer</td><td><asp:RadioButtonList ID="IsRegVer" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>LitCommonPoint</td><td><asp:Literal ID="LitCommonPoint" runat="server" /></td></tr>
<tr><td>LitPoint</td><td><asp:Literal ID="LitPoint" runat="server" /></td></tr>
<tr><td>LitPoint1</td><td><asp:Literal ID="LitPoint1" runat="server" /></td></tr>
<tr><td>LitPoint2</td><td><asp:Literal ID="LitPoint2" runat="server" /></td></tr>
<tr><td>LitPoint3</td><td><asp:Literal ID="LitPoint3" runat="server" /></td></tr>
<tr><td>LitPoint4</td><td><asp:Literal ID="LitPoint4" runat="server" /></td></tr>
<tr><td>LitPoint5</td><td><asp:Literal ID="LitPoint5" runat="server" /></td></tr>
<tr><td>LitUserSpaceTemplateFolder</td><td><asp:Literal ID="LitUserSpaceTemplateFolder" runat="server" /></td></tr>
<tr><td>OpenLink</td><td><asp:RadioButtonList ID="OpenLink" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>PassWordModel</td><td><asp:RadioButtonList ID="PassWordModel" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">MD5</asp:ListItem><asp:ListItem Value="1">明文</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadSpaceUrlRe</td><td><asp:RadioButtonList ID="RadSpaceUrlRe" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadUserOnline</td><td><asp:RadioButtonList ID="RadUserOnline" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RegLogin</td><td><asp:RadioButtonList ID="RegLogin" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">注册后自动登录</asp:ListItem><asp:ListItem Value="0">注册后不登录</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RepInfoModel</td><td><asp:Repeater ID="RepInfoModel" runat="server"><ItemTemplate><%# Eval("ModelName") %> <asp:TextBox ID="txtModelId" runat="server" Text='<%# Eval("ModelId") %>' Visible="false" /> 评论标题：<asp:TextBox ID="txtModelTitle" runat="server" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>radSpaceDomain</td><td><asp:RadioButtonList ID="radSpaceDomain" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtCommonIntegral</td><td><asp:TextBox ID="txtCommonIntegral" runat="server" /></td></tr>
<tr><td>txtCommonPoint</td><td><asp:TextBox ID="txtCommonPoint" runat="server" /></td></tr>
<tr><td>txtDayLoginNum</td><td><asp:TextBox ID="txtDayLoginNum" runat="server" /></td></tr>
<tr><td>txtDomainDisabled</td><td><asp:TextBox ID="txtDomainDisabled" runat="server" /></td></tr>
<tr><td>txtEmailBackPassContent</td><td><asp:TextBox ID="txtEmailBackPassContent" runat="server" /></td></tr>
<tr><td>txtEmailVerContent</td><td><asp:TextBox ID="txtEmailVerContent" runat="server" /></td></tr>
<tr><td>txtEnjoinTime</td><td><asp:TextBox ID="txtEnjoinTime" runat="server" /></td></tr>
<tr><td>txtIntegralExpire1</td><td><asp:TextBox ID="txtIntegralExpire1" runat="server" /></td></tr>
<tr><td>txtIntegralExpire2</td><td><asp:TextBox ID="txtIntegralExpire2" runat="server" /></td></tr>
<tr><td>txtIntegralPoint1</td><td><asp:TextBox ID="txtIntegralPoint1" runat="server" /></td></tr>
<tr><td>txtIntegralPoint2</td><td><asp:TextBox ID="txtIntegralPoint2" runat="server" /></td></tr>
<tr><td>txtLoginAddIntegral</td><td><asp:TextBox ID="txtLoginAddIntegral" runat="server" /></td></tr>
<tr><td>txtLoginAddPoint</td><td><asp:TextBox ID="txtLoginAddPoint" runat="server" /></td></tr>
<tr><td>txtLoginErrorNum</td><td><asp:TextBox ID="txtLoginErrorNum" runat="server" /></td></tr>
<tr><td>txtMoneyExpire1</td><td><asp:TextBox ID="txtMoneyExpire1" runat="server" /></td></tr>
<tr><td>txtMoneyExpire2</td><td><asp:TextBox ID="txtMoneyExpire2" runat="server" /></td></tr>
<tr><td>txtMoneyPoint1</td><td><asp:TextBox ID="txtMoneyPoint1" runat="server" /></td></tr>
<tr><td>txtMoneyPoint2</td><td><asp:TextBox ID="txtMoneyPoint2" runat="server" /></td></tr>
<tr><td>txtPointName</td><td><asp:TextBox ID="txtPointName" runat="server" /></td></tr>
<tr><td>txtPointUnit</td><td><asp:TextBox ID="txtPointUnit" runat="server" /></td></tr>
<tr><td>txtQuestion</td><td><asp:TextBox ID="txtQuestion" runat="server" /></td></tr>
<tr><td>txtUserNameDisabled</td><td><asp:TextBox ID="txtUserNameDisabled" runat="server" /></td></tr>
<tr><td>txtUserNameEndLength</td><td><asp:TextBox ID="txtUserNameEndLength" runat="server" /></td></tr>
<tr><td>txtUserNameStartLength</td><td><asp:TextBox ID="txtUserNameStartLength" runat="server" /></td></tr>
<tr><td>txtUserSpaceFileFolder</td><td><asp:TextBox ID="txtUserSpaceFileFolder" runat="server" /></td></tr>
<tr><td>txtUserSpaceFolder</td><td><asp:TextBox ID="txtUserSpaceFolder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
