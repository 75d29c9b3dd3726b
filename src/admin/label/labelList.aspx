<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="labelList.aspx.cs" Inherits="admin_label_labellist" %>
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
<div><a href="SetLabel.aspx">添加标签</a> | <a href="labelclass.aspx">添加标签分类</a> | <a href="LabelToFileList.aspx">标签生成文件</a></div>
<table>
<tr><td>位置：</td><td><asp:Literal ID="LitStyleClass" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td></td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
<tr><td>列表：</td><td><asp:Repeater ID="RepLabel" runat="server" OnItemCommand="RepLabel_ItemCommand" OnItemDataBound="RepLabel_ItemDataBound"><ItemTemplate><div class="label"><%# Eval("LabelId") %> <a href="SetLabel.aspx?LabelId=<%# Eval("LabelId") %>"><%# Eval("Name") %></a> <a href="BrowseLabel.aspx?Id=<%# Eval("LabelId") %>">预览</a> <a href="CopyLabel.aspx?Id=<%# Eval("LabelId") %>">复制</a> <a href="SetLabelToFile.aspx?LabelId=<%# Eval("LabelId") %>">生成文件</a><%# GetStyleList(Eval("Html").ToString()) %> <asp:LinkButton ID="LinkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("LabelId") %>' Text="删除" /></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td>分类：</td><td><asp:Repeater ID="RepLabelClass" runat="server" OnItemCommand="RepLabelClass_ItemCommand"><ItemTemplate><a href="?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a> <asp:LinkButton ID="LinkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>标签分类：</td><td><asp:DropDownList ID="dropLabelClass" runat="server"><asp:ListItem Value="0">无所属类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>标签名称：</td><td><asp:TextBox ID="txtLabelName" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
