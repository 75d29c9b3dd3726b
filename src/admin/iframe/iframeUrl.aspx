<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframeUrl.aspx.cs" Inherits="admin_iframe_iframeUrl" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<div id="iframeUrl2" runat="server"><asp:Image ID="P_Go" runat="server" /> <a href="ProgramList.aspx">后台布局方案</a> &gt;&gt; <asp:Literal ID="Literal1" runat="server" /></div>
<div id="iframeUrl" runat="server">
<div id="iframeUrl3" runat="server">【<asp:Literal ID="Literal2" runat="server" />】的功能链接：<asp:Literal ID="Literal3" runat="server" /></div>
<table>
<tr><th>名称</th><th>地址</th><th>选项卡</th><th>第二个链接</th><th>地址</th><th>选项卡</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="RepIframeUrl" runat="server" OnItemCommand="RepIframeUrl_ItemCommand" OnItemDataBound="RepIframeUrl_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("Name") %></td><td><%# Eval("Url") %></td><td><asp:Literal ID="LitLinkText" runat="server" /></td>
<td><%# Eval("Name2") %></td><td><%# Eval("Url2") %></td><td><asp:Literal ID="LitLinkText2" runat="server" /></td><td><%# Eval("OrderId") %></td>
<td><asp:LinkButton ID="LnkUpdate" runat="server" CommandName="update" CommandArgument='<%# Eval("Id") %>' Text="修改" />
<asp:LinkButton ID="LnkDel" runat="server" CommandName="del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗？')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<table>
<tr><td>编号：</td><td><asp:TextBox ID="txtId" runat="server" Text="0" ReadOnly="true" /></td></tr>
<tr><td>第一个链接：</td><td>名称 <asp:TextBox ID="txtName" runat="server" /> 地址 <asp:TextBox ID="txtUrl" runat="server" /> 功能Id <asp:TextBox ID="txtUrlId" runat="server" Text="0" />
    <a href="Url.aspx?Type=1" target="_blank">选择功能</a> 选项卡文字 <asp:TextBox ID="txtLinkText" runat="server" /> <asp:CheckBox ID="CheckBox1" runat="server" Text="记入选项卡" Checked="true" /></td></tr>
<tr><td>第二个链接：</td><td>名称 <asp:TextBox ID="txtName2" runat="server" /> 地址 <asp:TextBox ID="txtUrl2" runat="server" /> 功能Id <asp:TextBox ID="txtUrlId2" runat="server" Text="0" />
    <a href="Url.aspx?Type=2" target="_blank">选择功能</a> 选项卡文字 <asp:TextBox ID="txtLinkText2" runat="server" /> <asp:CheckBox ID="CheckBox2" runat="server" Text="记入选项卡" Checked="true" /></td></tr>
<tr><td>标识图片：</td><td><asp:TextBox ID="txtImages" runat="server" /> <a href="pic.aspx" target="_blank">选择图片</a></td></tr>
<tr><td>图标：</td><td><asp:TextBox ID="txtfa" runat="server" /> <a href="fashionicon.aspx?ControlId=txtfa" target="_blank">选择</a></td></tr>
<tr><td>排序：</td><td><asp:TextBox ID="txtOrderId" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</div>
</form>
</body>
</html>
