<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StyleList.aspx.cs" Inherits="admin_style_StyleList" %>
<%@ Register Src="LeftStyle.ascx" TagName="LeftStyle" TagPrefix="uc1" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="CommonageStyle.aspx">添加公共样式</a> | <a href="styleclass.aspx">添加样式分类</a></div>
<uc1:LeftStyle ID="LeftStyle1" runat="server" />
<table>
<tr><td>位置：</td><td><asp:Literal ID="LitStyleClass" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>样式：</td><td><asp:Repeater ID="RepStyle" runat="server" OnItemCommand="RepStyle_ItemCommand"><ItemTemplate><div class="style"><%# Eval("StyleId") %> <a href="<%# StyleUrl(Eval("StyleId").ToString(), Eval("TableName").ToString(), Eval("ClassId").ToString(), Eval("UseType").ToString()) %>"><%# Eval("Name") %></a> <%# Eval("TableName") %> <asp:LinkButton ID="LinkCopy" runat="server" CommandName="copy" CommandArgument='<%# Eval("StyleId") %>' Text="复制" /> <asp:LinkButton ID="LinkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("StyleId") %>' Text="删除" /></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td>分类：</td><td><asp:Repeater ID="RepStyleClass" runat="server" OnItemCommand="RepStyleClass_ItemCommand"><ItemTemplate><a href="?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a> <asp:LinkButton ID="LinkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>样式分类：</td><td><asp:DropDownList ID="dropStyleClass" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>样式编号：</td><td><asp:TextBox ID="txtStyleId" runat="server" /></td></tr>
<tr><td></td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
