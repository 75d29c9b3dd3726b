<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/User/set_Article_11.aspx.cs" Inherits="Garvanex_aspx_User_Set_Article_11" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<title>文章</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitModelName" runat="server" /> &gt;&gt; <asp:Literal ID="LitSetName" runat="server" />
<asp:TextBox ID="FilePicPath" runat="server" style="display:none" />
<table>
<tr><td>栏目：</td><td><asp:DropDownList ID="ObriLin_ceshiziduan" runat="server"><asp:ListItem Value="0">请选择栏目</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>标题：</td><td><asp:DropDownList ID="ObriLin_TitlePrefix" runat="server" /> <asp:TextBox ID="ObriLin_Title" runat="server" Columns="60" /> 颜色：<asp:TextBox ID="ObriLin_Color" runat="server" /></td></tr>
<tr><td>作者：</td><td><asp:TextBox ID="ObriLin_Author" runat="server" /></td></tr>
<tr><td>来源：</td><td><asp:TextBox ID="ObriLin_Source" runat="server" /></td></tr>
<tr><td>附件：</td><td><asp:TextBox ID="ObriLin_Multiple" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td>推荐：</td><td><asp:RadioButtonList ID="ObriLin_IsRecommend" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>焦点：</td><td><asp:RadioButtonList ID="ObriLin_IsFocus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>属性：</td><td><asp:CheckBox ID="ObriLin_IsHeader" runat="server" Text="头条" /> <asp:CheckBox ID="ObriLin_IsTop" runat="server" Text="置顶" /> <asp:CheckBox ID="ObriLin_IsComment" runat="server" Text="允许评论" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="ObriLin_Content" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></td></tr>
<tr><td>标题图片：</td><td><asp:Image ID="ObriLin_ImageText_showpic" runat="server" /><asp:TextBox ID="ObriLin_ImageText" runat="server" /> 小图：<asp:TextBox ID="ObriLin_ImageText_small" runat="server" /></td></tr>
<tr><td>审核：</td><td><asp:RadioButtonList ID="ObriLin_Auditing" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
<tr><td>星级：</td><td><asp:DropDownList ID="ObriLin_Star" runat="server" /></td></tr>
<tr><td>唯一性：</td><td><asp:TextBox ID="ObriLin_weiyixing" runat="server" /><asp:TextBox ID="ObriLin_weiyixing_Id" runat="server" style="display:none" /></td></tr>
<tr><td>分类：</td><td><asp:TextBox ID="ObriLin_fenlei" runat="server" /><asp:TextBox ID="ObriLin_fenlei_Id" runat="server" style="display:none" /></td></tr>
<tr><td>多图：</td><td><asp:Image ID="ObriLin_duotu_showpic" runat="server" /><asp:TextBox ID="ObriLin_duotu" runat="server" /></td></tr>
<tr><td>品名：</td><td><asp:TextBox ID="ObriLin_品名" runat="server" /></td></tr>
<tr><td>序列码：</td><td><asp:TextBox ID="ObriLin_序列码" runat="server" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
