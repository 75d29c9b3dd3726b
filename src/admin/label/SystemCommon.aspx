<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" CodeBehind="SystemCommon.aspx.cs" Inherits="admin_label_SystemCommon" %>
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
<tr><td>AddComment</td><td><asp:Panel ID="AddComment" runat="server" /></td></tr>
<tr><td>Banner</td><td><asp:Panel ID="Banner" runat="server" /></td></tr>
<tr><td>ChkPagePosition1</td><td><asp:CheckBox ID="ChkPagePosition1" runat="server" /></td></tr>
<tr><td>ChkPagePosition2</td><td><asp:CheckBox ID="ChkPagePosition2" runat="server" /></td></tr>
<tr><td>ChkPagePosition3</td><td><asp:CheckBox ID="ChkPagePosition3" runat="server" /></td></tr>
<tr><td>CommentList</td><td><asp:Panel ID="CommentList" runat="server" /></td></tr>
<tr><td>CommentListCssName</td><td><asp:TextBox ID="CommentListCssName" runat="server" /></td></tr>
<tr><td>CommentListIsPager</td><td><asp:DropDownList ID="CommentListIsPager" runat="server"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Cookies</td><td><asp:Panel ID="Cookies" runat="server" /></td></tr>
<tr><td>CopyRight</td><td><asp:Panel ID="CopyRight" runat="server" /></td></tr>
<tr><td>Description</td><td><asp:Panel ID="Description" runat="server" /></td></tr>
<tr><td>DivAddComment</td><td><div id="DivAddComment" runat="server"></div></td></tr>
<tr><td>DivBanner</td><td><div id="DivBanner" runat="server"></div></td></tr>
<tr><td>DivCommentList</td><td><div id="DivCommentList" runat="server"></div></td></tr>
<tr><td>DivCookies</td><td><div id="DivCookies" runat="server"></div></td></tr>
<tr><td>DivCopyRight</td><td><div id="DivCopyRight" runat="server"></div></td></tr>
<tr><td>DivDescription</td><td><div id="DivDescription" runat="server"></div></td></tr>
<tr><td>DivDomain</td><td><div id="DivDomain" runat="server"></div></td></tr>
<tr><td>DivFavorite</td><td><div id="DivFavorite" runat="server"></div></td></tr>
<tr><td>DivFormInfo</td><td><div id="DivFormInfo" runat="server"></div></td></tr>
<tr><td>DivIsMobile</td><td><div id="DivIsMobile" runat="server"></div></td></tr>
<tr><td>DivIsWeiXin</td><td><div id="DivIsWeiXin" runat="server"></div></td></tr>
<tr><td>DivKeyWords</td><td><div id="DivKeyWords" runat="server"></div></td></tr>
<tr><td>DivLink</td><td><div id="DivLink" runat="server"></div></td></tr>
<tr><td>DivLinkUrl</td><td><div id="DivLinkUrl" runat="server"></div></td></tr>
<tr><td>DivLogo</td><td><div id="DivLogo" runat="server"></div></td></tr>
<tr><td>DivLoopList</td><td><div id="DivLoopList" runat="server"></div></td></tr>
<tr><td>DivNowTime</td><td><div id="DivNowTime" runat="server"></div></td></tr>
<tr><td>DivPageField</td><td><div id="DivPageField" runat="server"></div></td></tr>
<tr><td>DivPagePosition</td><td><div id="DivPagePosition" runat="server"></div></td></tr>
<tr><td>DivPurpose</td><td><div id="DivPurpose" runat="server"></div></td></tr>
<tr><td>DivRandom</td><td><div id="DivRandom" runat="server"></div></td></tr>
<tr><td>DivReadTempValue</td><td><div id="DivReadTempValue" runat="server"></div></td></tr>
<tr><td>DivReport</td><td><div id="DivReport" runat="server"></div></td></tr>
<tr><td>DivSaveCookies</td><td><div id="DivSaveCookies" runat="server"></div></td></tr>
<tr><td>DivSaveTempValue</td><td><div id="DivSaveTempValue" runat="server"></div></td></tr>
<tr><td>DivService</td><td><div id="DivService" runat="server"></div></td></tr>
<tr><td>DivShopNum</td><td><div id="DivShopNum" runat="server"></div></td></tr>
<tr><td>DivSingleContent</td><td><div id="DivSingleContent" runat="server"></div></td></tr>
<tr><td>DivSinglePageUrl</td><td><div id="DivSinglePageUrl" runat="server"></div></td></tr>
<tr><td>DivSiteName</td><td><div id="DivSiteName" runat="server"></div></td></tr>
<tr><td>DivSpecialUrl</td><td><div id="DivSpecialUrl" runat="server"></div></td></tr>
<tr><td>DivSql</td><td><div id="DivSql" runat="server"></div></td></tr>
<tr><td>DivTableFieldValue</td><td><div id="DivTableFieldValue" runat="server"></div></td></tr>
<tr><td>DivUrlparam</td><td><div id="DivUrlparam" runat="server"></div></td></tr>
<tr><td>DivUserLogin</td><td><div id="DivUserLogin" runat="server"></div></td></tr>
<tr><td>DivUserLoginCookies</td><td><div id="DivUserLoginCookies" runat="server"></div></td></tr>
<tr><td>DivWeather</td><td><div id="DivWeather" runat="server"></div></td></tr>
<tr><td>DivadZone</td><td><div id="DivadZone" runat="server"></div></td></tr>
<tr><td>Domain</td><td><asp:Panel ID="Domain" runat="server" /></td></tr>
<tr><td>DropModelLinkUrl</td><td><asp:DropDownList ID="DropModelLinkUrl" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropMorWhere</td><td><asp:DropDownList ID="DropMorWhere" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropMoreWhereField</td><td><asp:DropDownList ID="DropMoreWhereField" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropNowTime</td><td><asp:DropDownList ID="DropNowTime" runat="server"><asp:ListItem Value="yyyy-MM-dd" Selected="True">yyyy-MM-dd</asp:ListItem><asp:ListItem Value="yyyy-M-dd">yyyy-M-dd</asp:ListItem><asp:ListItem Value="MM-dd">MM-dd</asp:ListItem><asp:ListItem Value="M-dd">M-dd</asp:ListItem><asp:ListItem Value="MM/dd">MM/dd</asp:ListItem><asp:ListItem Value="M/dd">M/dd</asp:ListItem><asp:ListItem Value="HH:mm:ss">HH:mm:ss</asp:ListItem><asp:ListItem Value="MM-dd-yyyy">MM-dd-yyyy</asp:ListItem><asp:ListItem Value="yyyy-MM-dd HH:mm:ss">yyyy-MM-dd HH:mm:ss</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>分页样式：</td><td><asp:DropDownList ID="DropPager" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropPurpose</td><td><asp:DropDownList ID="DropPurpose" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropSpecial</td><td><asp:DropDownList ID="DropSpecial" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropUserLoginCookies</td><td><asp:DropDownList ID="DropUserLoginCookies" runat="server"><asp:ListItem Value="UserName" Selected="True">UserName</asp:ListItem><asp:ListItem Value="UserId">UserId</asp:ListItem><asp:ListItem Value="NickName">NickName</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>DropVote</td><td><asp:DropDownList ID="DropVote" runat="server"></asp:DropDownList></td></tr>
<tr><td>DropWeather</td><td><asp:DropDownList ID="DropWeather" runat="server"></asp:DropDownList></td></tr>
<tr><td>Favorite</td><td><asp:Panel ID="Favorite" runat="server" /></td></tr>
<tr><td>FormInfo</td><td><asp:Panel ID="FormInfo" runat="server" /></td></tr>
<tr><td>IsAutoLink</td><td><asp:RadioButtonList ID="IsAutoLink" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>IsRecommend</td><td><asp:RadioButtonList ID="IsRecommend" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>KeyWords</td><td><asp:Panel ID="KeyWords" runat="server" /></td></tr>
<tr><td>Link</td><td><asp:Panel ID="Link" runat="server" /></td></tr>
<tr><td>LinkLayout</td><td><asp:DropDownList ID="LinkLayout" runat="server"><asp:ListItem Value="table" Selected="True">表格</asp:ListItem><asp:ListItem Value="div">DIV</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>LinkOrder</td><td><asp:DropDownList ID="LinkOrder" runat="server"><asp:ListItem Value="OrderId" Selected="True">排序</asp:ListItem><asp:ListItem Value="Id">编号</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>LinkType</td><td><asp:DropDownList ID="LinkType" runat="server"><asp:ListItem Value="1" Selected="True">文字</asp:ListItem><asp:ListItem Value="2">图片</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>LinkUrl</td><td><asp:Panel ID="LinkUrl" runat="server" /></td></tr>
<tr><td>LitMsg</td><td><asp:Literal ID="LitMsg" runat="server" /></td></tr>
<tr><td>Logo</td><td><asp:Panel ID="Logo" runat="server" /></td></tr>
<tr><td>NowTime</td><td><asp:Panel ID="NowTime" runat="server" /></td></tr>
<tr><td>NowTimeDateValue</td><td><asp:TextBox ID="NowTimeDateValue" runat="server" /></td></tr>
<tr><td>PageField</td><td><asp:Panel ID="PageField" runat="server" /></td></tr>
<tr><td>PagePosition</td><td><asp:Panel ID="PagePosition" runat="server" /></td></tr>
<tr><td>Purpose</td><td><asp:Panel ID="Purpose" runat="server" /></td></tr>
<tr><td>RadDirectionList_1</td><td><asp:RadioButtonList ID="RadDirectionList_1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="H" Selected="True">横向</asp:ListItem><asp:ListItem Value="V">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadHTMLTOCONTENT</td><td><asp:RadioButtonList ID="RadHTMLTOCONTENT" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadJiSuanType</td><td><asp:RadioButtonList ID="RadJiSuanType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="+" Selected="True">+</asp:ListItem><asp:ListItem Value="-">-</asp:ListItem><asp:ListItem Value="*">*</asp:ListItem><asp:ListItem Value="/">/</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadLoginDirection</td><td><asp:RadioButtonList ID="RadLoginDirection" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="H" Selected="True">横向</asp:ListItem><asp:ListItem Value="V">纵向</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadShopNum</td><td><asp:RadioButtonList ID="RadShopNum" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">件数</asp:ListItem><asp:ListItem Value="2">金额</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadUseDateType</td><td><asp:RadioButtonList ID="RadUseDateType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">加</asp:ListItem><asp:ListItem Value="2">减</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadUserCount</td><td><asp:RadioButtonList ID="RadUserCount" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>Radcookies</td><td><asp:RadioButtonList ID="Radcookies" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioNowTime</td><td><asp:RadioButtonList ID="RadioNowTime" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不增减</asp:ListItem><asp:ListItem Value="1">加</asp:ListItem><asp:ListItem Value="2">减</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioRandom</td><td><asp:RadioButtonList ID="RadioRandom" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioSqlEncode</td><td><asp:RadioButtonList ID="RadioSqlEncode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioUrlEncode</td><td><asp:RadioButtonList ID="RadioUrlEncode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>RadioUrlType</td><td><asp:RadioButtonList ID="RadioUrlType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">QueryString</asp:ListItem><asp:ListItem Value="2">Form</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>Radsavecookies</td><td><asp:RadioButtonList ID="Radsavecookies" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>ReadTempValue</td><td><asp:Panel ID="ReadTempValue" runat="server" /></td></tr>
<tr><td>RepLoopListStyle</td><td><asp:Repeater ID="RepLoopListStyle" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtLoopStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>RepTableInfo</td><td><asp:Repeater ID="RepTableInfo" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtTableInfoStyleId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>RepVote</td><td><asp:Repeater ID="RepVote" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtVoteId').value='<%# Eval("StyleId") %>'"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>RepadZone</td><td><asp:Repeater ID="RepadZone" runat="server"><ItemTemplate><a href="javascript:" onclick="ObriLin_$('txtadZoneId').value='<%# Eval("Id") %>';ObriLin_$('txtadZoneName').value='<%# Eval("Name") %>'"><%# Eval("Name") %></a> </ItemTemplate></asp:Repeater></td></tr>
<tr><td>Report</td><td><asp:Panel ID="Report" runat="server" /></td></tr>
<tr><td>SaveCookies</td><td><asp:Panel ID="SaveCookies" runat="server" /></td></tr>
<tr><td>SaveTempValue</td><td><asp:Panel ID="SaveTempValue" runat="server" /></td></tr>
<tr><td>Service</td><td><asp:Panel ID="Service" runat="server" /></td></tr>
<tr><td>ShopNum</td><td><asp:Panel ID="ShopNum" runat="server" /></td></tr>
<tr><td>SinglePageIsHtml</td><td><asp:DropDownList ID="SinglePageIsHtml" runat="server"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>SinglePageUrl</td><td><asp:Panel ID="SinglePageUrl" runat="server" /></td></tr>
<tr><td>SiteName</td><td><asp:Panel ID="SiteName" runat="server" /></td></tr>
<tr><td>SpecialUrl</td><td><asp:Panel ID="SpecialUrl" runat="server" /></td></tr>
<tr><td>Sql</td><td><asp:Panel ID="Sql" runat="server" /></td></tr>
<tr><td>TableFieldValue</td><td><asp:Panel ID="TableFieldValue" runat="server" /></td></tr>
<tr><td>Urlparam</td><td><asp:Panel ID="Urlparam" runat="server" /></td></tr>
<tr><td>UserLogin</td><td><asp:Panel ID="UserLogin" runat="server" /></td></tr>
<tr><td>UserLoginCookies</td><td><asp:Panel ID="UserLoginCookies" runat="server" /></td></tr>
<tr><td>Weather</td><td><asp:Panel ID="Weather" runat="server" /></td></tr>
<tr><td>adZone</td><td><asp:Panel ID="adZone" runat="server" /></td></tr>
<tr><td>cookiesName</td><td><asp:TextBox ID="cookiesName" runat="server" /></td></tr>
<tr><td>cookiesdefault</td><td><asp:TextBox ID="cookiesdefault" runat="server" /></td></tr>
<tr><td>cookieskey</td><td><asp:TextBox ID="cookieskey" runat="server" /></td></tr>
<tr><td>dropColumnField</td><td><asp:DropDownList ID="dropColumnField" runat="server"><asp:ListItem Value="CnName" Selected="True">CnName</asp:ListItem><asp:ListItem Value="EnName">EnName</asp:ListItem><asp:ListItem Value="KeyWords">KeyWords</asp:ListItem><asp:ListItem Value="Description">Description</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>dropDictionaryStyle</td><td><asp:DropDownList ID="dropDictionaryStyle" runat="server"></asp:DropDownList></td></tr>
<tr><td>dropModelInfoField</td><td><asp:DropDownList ID="dropModelInfoField" runat="server"><asp:ListItem Value="ModelName" Selected="True">ModelName</asp:ListItem><asp:ListItem Value="ModelEnName">ModelEnName</asp:ListItem><asp:ListItem Value="TableName">TableName</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>dropSingleContent</td><td><asp:DropDownList ID="dropSingleContent" runat="server"></asp:DropDownList></td></tr>
<tr><td>dropSingleInfoField</td><td><asp:DropDownList ID="dropSingleInfoField" runat="server"><asp:ListItem Value="Title" Selected="True">Title</asp:ListItem><asp:ListItem Value="Content">Content</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>dropsavecookiestimeunit</td><td><asp:DropDownList ID="dropsavecookiestimeunit" runat="server"><asp:ListItem Value="d" Selected="True">天</asp:ListItem><asp:ListItem Value="h">小时</asp:ListItem><asp:ListItem Value="m">分钟</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>radLoopListLevel</td><td><asp:RadioButtonList ID="radLoopListLevel" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radTimeSpan</td><td><asp:RadioButtonList ID="radTimeSpan" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">天</asp:ListItem><asp:ListItem Value="2">小时</asp:ListItem><asp:ListItem Value="3">分钟</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radsavecookiesrevalue</td><td><asp:RadioButtonList ID="radsavecookiesrevalue" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radsavetemprevalue</td><td><asp:RadioButtonList ID="radsavetemprevalue" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>radsavetempxieru</td><td><asp:RadioButtonList ID="radsavetempxieru" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="False" Selected="True">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>savecookiesName</td><td><asp:TextBox ID="savecookiesName" runat="server" /></td></tr>
<tr><td>savecookiesdefault</td><td><asp:TextBox ID="savecookiesdefault" runat="server" /></td></tr>
<tr><td>savecookieskey</td><td><asp:TextBox ID="savecookieskey" runat="server" /></td></tr>
<tr><td>savecookiestime</td><td><asp:TextBox ID="savecookiestime" runat="server" /></td></tr>
<tr><td>txtColId</td><td><asp:TextBox ID="txtColId" runat="server" /></td></tr>
<tr><td>每行列数：</td><td><asp:TextBox ID="txtColumn" runat="server" /></td></tr>
<tr><td>txtColumnField</td><td><asp:TextBox ID="txtColumnField" runat="server" /></td></tr>
<tr><td>txtColumnId</td><td><asp:TextBox ID="txtColumnId" runat="server" /></td></tr>
<tr><td>栏目个数：</td><td><asp:TextBox ID="txtColumnNum" runat="server" /></td></tr>
<tr><td>txtCommentListNum</td><td><asp:TextBox ID="txtCommentListNum" runat="server" /></td></tr>
<tr><td>txtDicParentId</td><td><asp:TextBox ID="txtDicParentId" runat="server" /></td></tr>
<tr><td>DIV 的 class：</td><td><asp:TextBox ID="txtDivRepClass" runat="server" /></td></tr>
<tr><td>DIV 的 id：</td><td><asp:TextBox ID="txtDivRepId" runat="server" /></td></tr>
<tr><td>每项的标签：</td><td><asp:TextBox ID="txtDivRepP" runat="server" /></td></tr>
<tr><td>txtFavorite</td><td><asp:TextBox ID="txtFavorite" runat="server" /></td></tr>
<tr><td>txtFieldName</td><td><asp:TextBox ID="txtFieldName" runat="server" /></td></tr>
<tr><td>txtHomeText</td><td><asp:TextBox ID="txtHomeText" runat="server" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>txtInfoColumnNum</td><td><asp:TextBox ID="txtInfoColumnNum" runat="server" /></td></tr>
<tr><td>txtInfoId</td><td><asp:TextBox ID="txtInfoId" runat="server" /></td></tr>
<tr><td>信息条数：</td><td><asp:TextBox ID="txtInfoNum" runat="server" /></td></tr>
<tr><td>txtInfoTitle</td><td><asp:TextBox ID="txtInfoTitle" runat="server" /></td></tr>
<tr><td>txtInfoTitleLength</td><td><asp:TextBox ID="txtInfoTitleLength" runat="server" /></td></tr>
<tr><td>txtJiSuanFormat</td><td><asp:TextBox ID="txtJiSuanFormat" runat="server" /></td></tr>
<tr><td>txtJiSuanNum1</td><td><asp:TextBox ID="txtJiSuanNum1" runat="server" /></td></tr>
<tr><td>txtJiSuanNum2</td><td><asp:TextBox ID="txtJiSuanNum2" runat="server" /></td></tr>
<tr><td>txtJianGe</td><td><asp:TextBox ID="txtJianGe" runat="server" /></td></tr>
<tr><td>txtKeyField</td><td><asp:TextBox ID="txtKeyField" runat="server" /></td></tr>
<tr><td>txtKeyValue</td><td><asp:TextBox ID="txtKeyValue" runat="server" /></td></tr>
<tr><td>txtLabelToAjax</td><td><asp:TextBox ID="txtLabelToAjax" runat="server" /></td></tr>
<tr><td>标题长度：</td><td><asp:TextBox ID="txtLength" runat="server" /></td></tr>
<tr><td>txtLinkHeight</td><td><asp:TextBox ID="txtLinkHeight" runat="server" /></td></tr>
<tr><td>txtLinkWidth</td><td><asp:TextBox ID="txtLinkWidth" runat="server" /></td></tr>
<tr><td>txtLoopListChildField</td><td><asp:TextBox ID="txtLoopListChildField" runat="server" /></td></tr>
<tr><td>txtLoopListDefaultIndex</td><td><asp:TextBox ID="txtLoopListDefaultIndex" runat="server" /></td></tr>
<tr><td>txtLoopListDefaultItem</td><td><asp:TextBox ID="txtLoopListDefaultItem" runat="server" /></td></tr>
<tr><td>txtLoopListDefaultLevel</td><td><asp:TextBox ID="txtLoopListDefaultLevel" runat="server" /></td></tr>
<tr><td>txtLoopListDefaultParentId</td><td><asp:TextBox ID="txtLoopListDefaultParentId" runat="server" /></td></tr>
<tr><td>txtLoopListFirstWhere</td><td><asp:TextBox ID="txtLoopListFirstWhere" runat="server" /></td></tr>
<tr><td>txtLoopListLevelDeep</td><td><asp:TextBox ID="txtLoopListLevelDeep" runat="server" /></td></tr>
<tr><td>txtLoopListLevelName</td><td><asp:TextBox ID="txtLoopListLevelName" runat="server" /></td></tr>
<tr><td>txtLoopListOrder</td><td><asp:TextBox ID="txtLoopListOrder" runat="server" /></td></tr>
<tr><td>txtLoopListParentField</td><td><asp:TextBox ID="txtLoopListParentField" runat="server" /></td></tr>
<tr><td>txtLoopListSelect</td><td><asp:TextBox ID="txtLoopListSelect" runat="server" /></td></tr>
<tr><td>txtLoopListTableName</td><td><asp:TextBox ID="txtLoopListTableName" runat="server" /></td></tr>
<tr><td>txtLoopListWhere</td><td><asp:TextBox ID="txtLoopListWhere" runat="server" /></td></tr>
<tr><td>txtLoopStyleId</td><td><asp:TextBox ID="txtLoopStyleId" runat="server" /></td></tr>
<tr><td>txtModelInfoId</td><td><asp:TextBox ID="txtModelInfoId" runat="server" /></td></tr>
<tr><td>txtMoreWhereFieldId</td><td><asp:TextBox ID="txtMoreWhereFieldId" runat="server" /></td></tr>
<tr><td>txtNowTime</td><td><asp:TextBox ID="txtNowTime" runat="server" /></td></tr>
<tr><td>txtPosText</td><td><asp:TextBox ID="txtPosText" runat="server" /></td></tr>
<tr><td>txtReportShowtext</td><td><asp:TextBox ID="txtReportShowtext" runat="server" /></td></tr>
<tr><td>txtSingleInfoId</td><td><asp:TextBox ID="txtSingleInfoId" runat="server" /></td></tr>
<tr><td>txtSinglePageId</td><td><asp:TextBox ID="txtSinglePageId" runat="server" /></td></tr>
<tr><td>txtSpaceCharacter</td><td><asp:TextBox ID="txtSpaceCharacter" runat="server" /></td></tr>
<tr><td>SQL 语句：</td><td><asp:TextBox ID="txtSql" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></td></tr>
<tr><td>txtSqlDefaultValue</td><td><asp:TextBox ID="txtSqlDefaultValue" runat="server" /></td></tr>
<tr><td>txtSqlFieldName</td><td><asp:TextBox ID="txtSqlFieldName" runat="server" /></td></tr>
<tr><td>txtStyle</td><td><asp:TextBox ID="txtStyle" runat="server" /></td></tr>
<tr><td>样式编号：</td><td><asp:TextBox ID="txtStyleId" runat="server" /></td></tr>
<tr><td>txtTableInfoStyleId</td><td><asp:TextBox ID="txtTableInfoStyleId" runat="server" /></td></tr>
<tr><td>txtTableInfoStyleName</td><td><asp:TextBox ID="txtTableInfoStyleName" runat="server" /></td></tr>
<tr><td>txtTableName</td><td><asp:TextBox ID="txtTableName" runat="server" /></td></tr>
<tr><td>txtTempValue</td><td><asp:TextBox ID="txtTempValue" runat="server" /></td></tr>
<tr><td>txtTimeSpanEnd</td><td><asp:TextBox ID="txtTimeSpanEnd" runat="server" /></td></tr>
<tr><td>txtTimeSpanStart</td><td><asp:TextBox ID="txtTimeSpanStart" runat="server" /></td></tr>
<tr><td>系统标签：</td><td><asp:TextBox ID="txtType" runat="server" /></td></tr>
<tr><td>txtUseDateValue</td><td><asp:TextBox ID="txtUseDateValue" runat="server" /></td></tr>
<tr><td>txtVoteId</td><td><asp:TextBox ID="txtVoteId" runat="server" /></td></tr>
<tr><td>txtadZoneId</td><td><asp:TextBox ID="txtadZoneId" runat="server" /></td></tr>
<tr><td>txtadZoneName</td><td><asp:TextBox ID="txtadZoneName" runat="server" /></td></tr>
<tr><td>txtreadtempdefaultvalue</td><td><asp:TextBox ID="txtreadtempdefaultvalue" runat="server" /></td></tr>
<tr><td>txtreadtempvaluename</td><td><asp:TextBox ID="txtreadtempvaluename" runat="server" /></td></tr>
<tr><td>txtsaveTempName</td><td><asp:TextBox ID="txtsaveTempName" runat="server" /></td></tr>
<tr><td>txtsavecookiesjiange</td><td><asp:TextBox ID="txtsavecookiesjiange" runat="server" /></td></tr>
<tr><td>txtsavecookieslength</td><td><asp:TextBox ID="txtsavecookieslength" runat="server" /></td></tr>
<tr><td>txturlparamDefaultValue</td><td><asp:TextBox ID="txturlparamDefaultValue" runat="server" /></td></tr>
<tr><td>urlparamName</td><td><asp:TextBox ID="urlparamName" runat="server" /></td></tr>
<tr><td id="Random" runat="server">Random</td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
