<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="outparamlist.aspx.cs" Inherits="admin_label_outparamlist" %>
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
<div><a href="outparam.aspx">添加参数</a> | <a href="../style/vslabelclass.aspx">添加分类</a></div>
<table>
<tr><td>位置：</td><td><asp:Literal ID="LitStyleClass" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td></td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
<tr><td>列表：</td><td><asp:Repeater ID="RepLabel" runat="server" OnItemCommand="RepLabel_ItemCommand" OnItemDataBound="RepLabel_ItemDataBound"><ItemTemplate><div><%# Eval("ParamId") %> <a href="outparam.aspx?ParamId=<%# Eval("ParamId") %>">{D_@_<%# Eval("Name") %>}</a> <%# Eval("ParamName") %> <asp:LinkButton ID="LinkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("ParamId") %>' Text="删除" /></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td>分类：</td><td><asp:Repeater ID="RepLabelClass" runat="server" OnItemCommand="RepLabelClass_ItemCommand"><ItemTemplate><a href="?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a> <asp:LinkButton ID="LinkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>标签名称：</td><td><asp:TextBox ID="txtLabelName" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
