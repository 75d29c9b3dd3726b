<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="siteinfo.aspx.cs" Inherits="admin_site_SiteInfo" %>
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
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>txtSiteName</td><td><asp:TextBox ID="txtSiteName" runat="server" /></td></tr>
<tr><td>txtDomain</td><td><asp:TextBox ID="txtDomain" runat="server" /></td></tr>
<tr><td>txtLogoURL</td><td><asp:TextBox ID="txtLogoURL" runat="server" /></td></tr>
<tr><td>txtBannerURL</td><td><asp:TextBox ID="txtBannerURL" runat="server" /></td></tr>
<tr><td>txtCopyRight</td><td><asp:TextBox ID="txtCopyRight" runat="server" /></td></tr>
<tr><td>ServerThread</td><td><asp:RadioButtonList ID="ServerThread" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不启用生成线程</asp:ListItem><asp:ListItem Value="1">启用生成线程</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsHtml</td><td><asp:CheckBox ID="IsHtml" runat="server" /></td></tr>
<tr><td>IsURLRewriting</td><td><asp:CheckBox ID="IsURLRewriting" runat="server" /></td></tr>
<tr><td>CreatePath</td><td><asp:RadioButtonList ID="CreatePath" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">栏目目录</asp:ListItem><asp:ListItem Value="1">模型目录</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtHomeTemplate</td><td><asp:TextBox ID="txtHomeTemplate" runat="server" /></td></tr>
<tr><td>IsOpenMobile</td><td><asp:RadioButtonList ID="IsOpenMobile" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtMobileHomeTemplate</td><td><asp:TextBox ID="txtMobileHomeTemplate" runat="server" /></td></tr>
<tr><td>radIsOpenWeiXin</td><td><asp:RadioButtonList ID="radIsOpenWeiXin" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtWeiXinTemplate</td><td><asp:TextBox ID="txtWeiXinTemplate" runat="server" /></td></tr>
<tr><td>HomePostfix</td><td><asp:RadioButtonList ID="HomePostfix" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>txtHomeKeyWords</td><td><asp:TextBox ID="txtHomeKeyWords" runat="server" /></td></tr>
<tr><td>txtHomeDescription</td><td><asp:TextBox ID="txtHomeDescription" runat="server" /></td></tr>
<tr><td>IsOpenCertCode</td><td><asp:CheckBox ID="IsOpenCertCode" runat="server" /></td></tr>
<tr><td>RadAdminIpLimit</td><td><asp:RadioButtonList ID="RadAdminIpLimit" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不限制</asp:ListItem><asp:ListItem Value="1">限制</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Literal1</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>txtColumnDir</td><td><asp:TextBox ID="txtColumnDir" runat="server" /></td></tr>
<tr><td>RadioEditor</td><td><asp:RadioButtonList ID="RadioEditor" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="CKEditor" Selected="True">CKEditor</asp:ListItem><asp:ListItem Value="UBB">UBB</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radImagePath</td><td><asp:RadioButtonList ID="radImagePath" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">相对路径</asp:ListItem><asp:ListItem Value="1">绝对路径</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtImageDomain</td><td><asp:TextBox ID="txtImageDomain" runat="server" /></td></tr>
<tr><td>txtInfoCreateNum</td><td><asp:TextBox ID="txtInfoCreateNum" runat="server" /></td></tr>
<tr><td>txtExpandTable</td><td><asp:TextBox ID="txtExpandTable" runat="server" /></td></tr>
<tr><td>txtSearchTime</td><td><asp:TextBox ID="txtSearchTime" runat="server" /></td></tr>
<tr><td>txtPageSize</td><td><asp:TextBox ID="txtPageSize" runat="server" /></td></tr>
<tr><td>txtUploadPic</td><td><asp:TextBox ID="txtUploadPic" runat="server" /></td></tr>
<tr><td>txtUploadVideo</td><td><asp:TextBox ID="txtUploadVideo" runat="server" /></td></tr>
<tr><td>txtUploadAudio</td><td><asp:TextBox ID="txtUploadAudio" runat="server" /></td></tr>
<tr><td>txtUploadSoft</td><td><asp:TextBox ID="txtUploadSoft" runat="server" /></td></tr>
<tr><td>txtUploadOther</td><td><asp:TextBox ID="txtUploadOther" runat="server" /></td></tr>
<tr><td>UploadAutoName</td><td><asp:RadioButtonList ID="UploadAutoName" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>DelInfoImage</td><td><asp:CheckBox ID="DelInfoImage" runat="server" /></td></tr>
<tr><td>DelInfoHtml</td><td><asp:CheckBox ID="DelInfoHtml" runat="server" /></td></tr>
<tr><td>PageClickModel</td><td><asp:CheckBox ID="PageClickModel" runat="server" /></td></tr>
<tr><td>PageClickColumn</td><td><asp:CheckBox ID="PageClickColumn" runat="server" /></td></tr>
<tr><td>PageClickSinglePage</td><td><asp:CheckBox ID="PageClickSinglePage" runat="server" /></td></tr>
<tr><td>PageClickSpecial</td><td><asp:CheckBox ID="PageClickSpecial" runat="server" /></td></tr>
<tr><td>MetaIndex</td><td><asp:CheckBox ID="MetaIndex" runat="server" /></td></tr>
<tr><td>MetaModel</td><td><asp:CheckBox ID="MetaModel" runat="server" /></td></tr>
<tr><td>MetaColumn</td><td><asp:CheckBox ID="MetaColumn" runat="server" /></td></tr>
<tr><td>MetaSinglePage</td><td><asp:CheckBox ID="MetaSinglePage" runat="server" /></td></tr>
<tr><td>MetaSpecial</td><td><asp:CheckBox ID="MetaSpecial" runat="server" /></td></tr>
<tr><td>CommonIndex</td><td><asp:CheckBox ID="CommonIndex" runat="server" /></td></tr>
<tr><td>CommonModel</td><td><asp:CheckBox ID="CommonModel" runat="server" /></td></tr>
<tr><td>CommonColumn</td><td><asp:CheckBox ID="CommonColumn" runat="server" /></td></tr>
<tr><td>CommonInfo</td><td><asp:CheckBox ID="CommonInfo" runat="server" /></td></tr>
<tr><td>CommonSinglePage</td><td><asp:CheckBox ID="CommonSinglePage" runat="server" /></td></tr>
<tr><td>CommonSpecial</td><td><asp:CheckBox ID="CommonSpecial" runat="server" /></td></tr>
<tr><td>XmlhttpIndex</td><td><asp:CheckBox ID="XmlhttpIndex" runat="server" /></td></tr>
<tr><td>XmlhttpModel</td><td><asp:CheckBox ID="XmlhttpModel" runat="server" /></td></tr>
<tr><td>XmlhttpColumn</td><td><asp:CheckBox ID="XmlhttpColumn" runat="server" /></td></tr>
<tr><td>XmlhttpInfo</td><td><asp:CheckBox ID="XmlhttpInfo" runat="server" /></td></tr>
<tr><td>XmlhttpSinglePage</td><td><asp:CheckBox ID="XmlhttpSinglePage" runat="server" /></td></tr>
<tr><td>XmlhttpSpecial</td><td><asp:CheckBox ID="XmlhttpSpecial" runat="server" /></td></tr>
<tr><td>txtSingleInfo</td><td><asp:TextBox ID="txtSingleInfo" runat="server" /></td></tr>
<tr><td>txtEmailServerAddress</td><td><asp:TextBox ID="txtEmailServerAddress" runat="server" /></td></tr>
<tr><td>txtServerUserName</td><td><asp:TextBox ID="txtServerUserName" runat="server" /></td></tr>
<tr><td>txtServerUserPass</td><td><asp:TextBox ID="txtServerUserPass" runat="server" /></td></tr>
<tr><td>txtEmailServerPort</td><td><asp:TextBox ID="txtEmailServerPort" runat="server" /></td></tr>
<tr><td>txtEmailSubject</td><td><asp:TextBox ID="txtEmailSubject" runat="server" /></td></tr>
<tr><td>txtEmailTemplate</td><td><asp:TextBox ID="txtEmailTemplate" runat="server" /></td></tr>
<tr><td>SaveEmailAddress</td><td><asp:CheckBox ID="SaveEmailAddress" runat="server" /></td></tr>
<tr><td>EditorWaterMark</td><td><asp:RadioButtonList ID="EditorWaterMark" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>WaterMarkType</td><td><asp:RadioButtonList ID="WaterMarkType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">文字水印</asp:ListItem><asp:ListItem Value="1">图片水印</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtWaterMarkStr</td><td><asp:TextBox ID="txtWaterMarkStr" runat="server" /></td></tr>
<tr><td>txtWaterMarkFontSize</td><td><asp:TextBox ID="txtWaterMarkFontSize" runat="server" /></td></tr>
<tr><td>ddlWaterMarkFontName</td><td><asp:DropDownList ID="ddlWaterMarkFontName" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtWaterMarkFontColor</td><td><asp:TextBox ID="txtWaterMarkFontColor" runat="server" /></td></tr>
<tr><td>WaterMarkIsBold</td><td><asp:RadioButtonList ID="WaterMarkIsBold" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtWaterMarkPath</td><td><asp:TextBox ID="txtWaterMarkPath" runat="server" /></td></tr>
<tr><td>txtWaterMarkLight</td><td><asp:TextBox ID="txtWaterMarkLight" runat="server" /></td></tr>
<tr><td>RadioWaterMarkPos1</td><td><asp:RadioButton ID="RadioWaterMarkPos1" runat="server" GroupName="WaterMarkPos" /></td></tr>
<tr><td>RadioWaterMarkPos2</td><td><asp:RadioButton ID="RadioWaterMarkPos2" runat="server" GroupName="WaterMarkPos" /></td></tr>
<tr><td>RadioWaterMarkPos3</td><td><asp:RadioButton ID="RadioWaterMarkPos3" runat="server" GroupName="WaterMarkPos" /></td></tr>
<tr><td>RadioWaterMarkPos4</td><td><asp:RadioButton ID="RadioWaterMarkPos4" runat="server" GroupName="WaterMarkPos" /></td></tr>
<tr><td>RadioWaterMarkPos5</td><td><asp:RadioButton ID="RadioWaterMarkPos5" runat="server" GroupName="WaterMarkPos" /></td></tr>
<tr><td>RadioWaterMarkPos6</td><td><asp:RadioButton ID="RadioWaterMarkPos6" runat="server" GroupName="WaterMarkPos" /></td></tr>
<tr><td>RadioWaterMarkPos7</td><td><asp:RadioButton ID="RadioWaterMarkPos7" runat="server" GroupName="WaterMarkPos" /></td></tr>
<tr><td>RadioWaterMarkPos8</td><td><asp:RadioButton ID="RadioWaterMarkPos8" runat="server" GroupName="WaterMarkPos" /></td></tr>
<tr><td>RadioWaterMarkPos9</td><td><asp:RadioButton ID="RadioWaterMarkPos9" runat="server" GroupName="WaterMarkPos" /></td></tr>
<tr><td>txtAdminFolder</td><td><asp:TextBox ID="txtAdminFolder" runat="server" /></td></tr>
<tr><td>txtUploadFolder</td><td><asp:TextBox ID="txtUploadFolder" runat="server" /></td></tr>
<tr><td>txtUploadFolderToPath</td><td><asp:TextBox ID="txtUploadFolderToPath" runat="server" /></td></tr>
<tr><td>txtUploadFolderToDomain</td><td><asp:TextBox ID="txtUploadFolderToDomain" runat="server" /></td></tr>
<tr><td>txtTemplateFolder</td><td><asp:TextBox ID="txtTemplateFolder" runat="server" /></td></tr>
<tr><td>txtHtmlFolder</td><td><asp:TextBox ID="txtHtmlFolder" runat="server" /></td></tr>
<tr><td>txtTagFolder</td><td><asp:TextBox ID="txtTagFolder" runat="server" /></td></tr>
<tr><td>txtSpecialFolder</td><td><asp:TextBox ID="txtSpecialFolder" runat="server" /></td></tr>
<tr><td>txtVerCode</td><td><asp:TextBox ID="txtVerCode" runat="server" /></td></tr>
<tr><td>txtVerCodeLength</td><td><asp:TextBox ID="txtVerCodeLength" runat="server" /></td></tr>
<tr><td>txtVerCodeFontSize</td><td><asp:TextBox ID="txtVerCodeFontSize" runat="server" /></td></tr>
<tr><td>RadioBbsReg</td><td><asp:RadioButtonList ID="RadioBbsReg" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadBbsType</td><td><asp:RadioButtonList ID="RadBbsType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="discuz" Selected="True">Discuz!</asp:ListItem><asp:ListItem Value="phpwind">PHPWind</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>DropWebModel</td><td><asp:DropDownList ID="DropWebModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtdzUrl</td><td><asp:TextBox ID="txtdzUrl" runat="server" /></td></tr>
<tr><td>txtdzapikey</td><td><asp:TextBox ID="txtdzapikey" runat="server" /></td></tr>
<tr><td>txtdzSecret</td><td><asp:TextBox ID="txtdzSecret" runat="server" /></td></tr>
<tr><td>dropQQUserModel</td><td><asp:DropDownList ID="dropQQUserModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtQQAppId</td><td><asp:TextBox ID="txtQQAppId" runat="server" /></td></tr>
<tr><td>txtQQKey</td><td><asp:TextBox ID="txtQQKey" runat="server" /></td></tr>
<tr><td>dropSinaUserModel</td><td><asp:DropDownList ID="dropSinaUserModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtSinaAppKey</td><td><asp:TextBox ID="txtSinaAppKey" runat="server" /></td></tr>
<tr><td>txtSinaAppSercet</td><td><asp:TextBox ID="txtSinaAppSercet" runat="server" /></td></tr>
<tr><td>dropTaoBaoUserModel</td><td><asp:DropDownList ID="dropTaoBaoUserModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtTaoBaoAppKey</td><td><asp:TextBox ID="txtTaoBaoAppKey" runat="server" /></td></tr>
<tr><td>txtTaoBaoAppSercet</td><td><asp:TextBox ID="txtTaoBaoAppSercet" runat="server" /></td></tr>
<tr><td>dropRenRenUserModel</td><td><asp:DropDownList ID="dropRenRenUserModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtRenRenAppKey</td><td><asp:TextBox ID="txtRenRenAppKey" runat="server" /></td></tr>
<tr><td>txtRenRenAppSercet</td><td><asp:TextBox ID="txtRenRenAppSercet" runat="server" /></td></tr>
<tr><td>dropDouBanUserModel</td><td><asp:DropDownList ID="dropDouBanUserModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtDouBanAppKey</td><td><asp:TextBox ID="txtDouBanAppKey" runat="server" /></td></tr>
<tr><td>txtDouBanAppSercet</td><td><asp:TextBox ID="txtDouBanAppSercet" runat="server" /></td></tr>
<tr><td>dropTQQUserModel</td><td><asp:DropDownList ID="dropTQQUserModel" runat="server"></asp:DropDownList></td></tr>
<tr><td>txtTQQAppKey</td><td><asp:TextBox ID="txtTQQAppKey" runat="server" /></td></tr>
<tr><td>txtTQQAppSercet</td><td><asp:TextBox ID="txtTQQAppSercet" runat="server" /></td></tr>
<tr><td>radHttpModule</td><td><asp:RadioButtonList ID="radHttpModule" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radHttpModulePageLog</td><td><asp:RadioButtonList ID="radHttpModulePageLog" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>txtHttpModuleExt</td><td><asp:TextBox ID="txtHttpModuleExt" runat="server" /></td></tr>
<tr><td>btnSubmit</td><td><asp:Button ID="btnSubmit" runat="server" Text="btnSubmit" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</body>
</html>
