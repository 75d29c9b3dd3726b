<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="vslabellist.aspx.cs" Inherits="admin_label_vslabellist" %>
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
<div><a href="vslabel.aspx">添加VS标签</a> | <a href="../style/vslabelclass.aspx">添加分类</a></div>
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>位置：</td><td><asp:Literal ID="LitStyleClass" runat="server" /></td></tr>
<tr><td>分类：</td><td><asp:Repeater ID="RepLabelClass" runat="server" OnItemCommand="RepLabelClass_ItemCommand"><ItemTemplate><a href="?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a> <asp:LinkButton ID="LinkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>列表：</td><td><asp:Repeater ID="RepLabel" runat="server" OnItemCommand="RepLabel_ItemCommand" OnItemDataBound="RepLabel_ItemDataBound"><ItemTemplate><div><asp:CheckBox ID="CheckBox1" runat="server" /> <asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Id") %>' /> <a href="vslabel.aspx?Id=<%# Eval("Id") %>"><%# Eval("Name") %></a> <a href="BrowseLabel.aspx?Id=<%# Eval("Id") %>&TypeId=2">预览</a> <a href="copyvsfree.aspx?Id=<%# Eval("Id") %>">复制</a> <asp:LinkButton ID="LinkButton1" runat="server" CommandName="create" CommandArgument='<%# Eval("Id") %>' Text="生成" /> <asp:LinkButton ID="LinkButton2" runat="server" Enabled="false" CommandName="cschtml" CommandArgument='<%# Eval("Id") %>' Text="预编译" /> <asp:LinkButton ID="LinkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td>标签名称：</td><td><asp:TextBox ID="txtLabelName" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></td></tr>
<tr><td></td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="生成选中" OnClick="Button2_Click" /></td></tr>
<tr><td>UpdatePanel1</td><td><asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel></td></tr>
</table>
</form>
</body>
</html>
