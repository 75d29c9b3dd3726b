<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="site.aspx.cs" Inherits="admin_ask_site" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>问答设置</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 问答设置
<table>
<tr><td>问答名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>生成目录</td><td><asp:TextBox ID="txtFolder" runat="server" /></td></tr>
<tr><td>风格</td><td><asp:DropDownList ID="DropSkin" runat="server"><asp:ListItem Value="default">默认</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>首页模板</td><td><asp:TextBox ID="txtHomePage" runat="server" /></td></tr>
<tr><td>分类页模板</td><td><asp:TextBox ID="txtClassPage" runat="server" /></td></tr>
<tr><td>问题页模板</td><td><asp:TextBox ID="txtInfoPage" runat="server" /></td></tr>
<tr><td>查询页模板</td><td><asp:TextBox ID="txtSearchPage" runat="server" /></td></tr>
<tr><td>最新问题页模板</td><td><asp:TextBox ID="txtNewTemplate" runat="server" /></td></tr>
<tr><td>悬赏方式</td><td><asp:RadioButtonList ID="RadioReward" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
<tr><td>游客提问</td><td><asp:RadioButtonList ID="IsGuestQuestion" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">允许</asp:ListItem><asp:ListItem Value="False">不允许</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>问题地址</td><td><asp:RadioButtonList ID="RadioUrlType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">动态</asp:ListItem><asp:ListItem Value="1">静态</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>问题审核</td><td><asp:RadioButtonList ID="RadioQuestAuditing" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">不需审核</asp:ListItem><asp:ListItem Value="1">需要审核</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>回答审核</td><td><asp:RadioButtonList ID="RadioAnswerAuditing" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">不需审核</asp:ListItem><asp:ListItem Value="1">需要审核</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>游客回答</td><td><asp:RadioButtonList ID="RadioGuestAnswer" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True">允许</asp:ListItem><asp:ListItem Value="False">不允许</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>每个回答奖励金钱</td><td><asp:TextBox ID="txtAnswerMoney" runat="server" /> 元</td></tr>
<tr><td>每个回答奖励<asp:Literal ID="Literal1" runat="server" /></td><td><asp:TextBox ID="txtAnswerPoint" runat="server" /> <asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>每个回答奖励积分</td><td><asp:TextBox ID="txtAnswerIntegral" runat="server" /> 分</td></tr>
<tr><td>编辑器按钮</td><td><asp:CheckBox ID="CheckJustifyLeft" runat="server" Text="JustifyLeft" /> <asp:CheckBox ID="CheckJustifyCenter" runat="server" Text="JustifyCenter" /> <asp:CheckBox ID="CheckJustifyRight" runat="server" Text="JustifyRight" /> <asp:CheckBox ID="CheckJustifyFull" runat="server" Text="JustifyFull" /> <asp:CheckBox ID="CheckBold" runat="server" Text="Bold" /> <asp:CheckBox ID="CheckItalic" runat="server" Text="Italic" /> <asp:CheckBox ID="CheckUnderline" runat="server" Text="Underline" /> <asp:CheckBox ID="CheckStrikeThrough" runat="server" Text="StrikeThrough" /> <asp:CheckBox ID="CheckSubScript" runat="server" Text="SubScript" /> <asp:CheckBox ID="CheckSuperScript" runat="server" Text="SuperScript" /> <asp:CheckBox ID="CheckInsertOrderedList" runat="server" Text="InsertOrderedList" /> <asp:CheckBox ID="CheckInsertUnorderedList" runat="server" Text="InsertUnorderedList" /> <asp:CheckBox ID="CheckOutdent" runat="server" Text="Outdent" /> <asp:CheckBox ID="CheckIndent" runat="server" Text="Indent" /> <asp:CheckBox ID="CheckUndo" runat="server" Text="Undo" /> <asp:CheckBox ID="CheckRedo" runat="server" Text="Redo" /> <asp:CheckBox ID="CheckCut" runat="server" Text="Cut" /> <asp:CheckBox ID="CheckDelete" runat="server" Text="Delete" /> <asp:CheckBox ID="CheckLink" runat="server" Text="Link" /> <asp:CheckBox ID="CheckImage" runat="server" Text="Image" /></td></tr>
<tr><td>问题（待解决）HTML</td><td><asp:TextBox ID="txtQuestionHtmlOne" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>问题（已解决）HTML</td><td><asp:TextBox ID="txtQuestionHtmlTwo" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>右侧 HTML</td><td><asp:TextBox ID="txtRightHtml" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>回答 HTML</td><td><asp:TextBox ID="txtAnswerHtml" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>回答地址</td><td><asp:RadioButtonList ID="RadioAnswerUrlType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">动态</asp:ListItem><asp:ListItem Value="1">静态</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>回答排序</td><td><asp:RadioButtonList ID="RadioAnswerOrder" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">先答的在前</asp:ListItem><asp:ListItem Value="1">后答的在前</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>查询结果 HTML</td><td><asp:TextBox ID="txtSearchResultHtml" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>分页 CSS</td><td><asp:TextBox ID="txtCssName" runat="server" /></td></tr>
<tr><td>分页样式</td><td><asp:DropDownList ID="DropPager" runat="server"><asp:ListItem Value="0">默认</asp:ListItem></asp:DropDownList></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" />
</form>
</body>
</html>
