<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="../../Garvanex/aspx/admin/Set_Article.aspx.cs" Inherits="Garvanex_aspx_admin_Set_Article" %>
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
<tr><td>标题：</td><td><asp:TextBox ID="ObriLin_Title" runat="server" Columns="60" /> 颜色：<asp:TextBox ID="ObriLin_Color" runat="server" /></td></tr>
<tr><td>所属分类：</td><td><asp:TextBox ID="ObriLin_suoshufenlei" runat="server" Columns="60" /><asp:TextBox ID="ObriLin_suoshufenlei_Id" runat="server" style="display:none" /></td></tr>
<tr><td>作者：</td><td><asp:TextBox ID="ObriLin_Author" runat="server" /></td></tr>
<tr><td>来源：</td><td><asp:TextBox ID="ObriLin_Source" runat="server" /></td></tr>
<tr><td>附件：</td><td><asp:TextBox ID="ObriLin_Multiple" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td>属性：</td><td><asp:CheckBox ID="ObriLin_IsFocus" runat="server" Text="焦点" /> <asp:CheckBox ID="ObriLin_IsHeader" runat="server" Text="头条" /> <asp:CheckBox ID="ObriLin_IsTop" runat="server" Text="置顶" /> <asp:CheckBox ID="ObriLin_IsTuiJian" runat="server" Text="推荐" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox ID="ObriLin_Content" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></td></tr>
<tr><td>标题图片：</td><td><asp:Image ID="ObriLin_ImageText_showpic" runat="server" /><asp:TextBox ID="ObriLin_ImageText" runat="server" /> 小图：<asp:TextBox ID="ObriLin_ImageText_small" runat="server" /></td></tr>
<tr><td>星级：</td><td><asp:DropDownList ID="ObriLin_Star" runat="server"></asp:DropDownList></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
