<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Comment.aspx.cs" Inherits="Comment" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>评论列表</title>
<script type="text/javascript" src="js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div><asp:Image ID="Image1" runat="server" AlternateText="" /></div>
<h1><asp:Literal ID="LitTitle" runat="server" /></h1>
<webdiyer:AspNetPager ID="AspNetPager" runat="server" PageSize="10" AlwaysShow="true" OnPageChanging="Pager_PageChanging" />
<asp:Repeater ID="RepCommentList" runat="server">
<ItemTemplate><div class="comment"><div><%# Eval("NickName") %>（<%# GetIp(Eval("Ip").ToString()) %>）<%# Eval("AddTime", "{0:yyyy-MM-dd HH:mm}") %></div><div><%# Eval("Content") %></div></div></ItemTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="Pager" runat="server" PageSize="10" AlwaysShow="true" OnPageChanging="Pager_PageChanging" />
<div>转到第 <asp:TextBox ID="TextBox1" runat="server" AutoPostBack="true" OnTextChanged="TextBox1_TextChanged" Columns="4" /> 页
<cc1:SliderExtender ID="SliderExtender1" runat="server" TargetControlID="TextBox1" Minimum="1" Maximum="1" /></div>
<iframe src="common/Comment.aspx?ModelId=<%= HttpUtility.UrlEncode(Request.QueryString["ModelId"]) %>&amp;ColId=<%= HttpUtility.UrlEncode(Request.QueryString["ColId"]) %>&amp;InfoId=<%= HttpUtility.UrlEncode(Request.QueryString["Id"]) %>" width="100%" height="360" frameborder="0"></iframe>
<div><asp:Literal ID="LitFooter" runat="server" /></div>
</form>
</body>
</html>
