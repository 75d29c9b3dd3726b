<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LabelToFileList.aspx.cs" Inherits="admin_label_LabelToFileList" %>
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
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>列表：</td><td><asp:Repeater ID="RepLabel" runat="server" OnItemCommand="RepLabel_ItemCommand"><ItemTemplate><div><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("LabelId") %>' /> <%# GetLabelName(Eval("LabelId").ToString()) %> <%# Eval("Name") %> /<%# Eval("FilePath") %>/<%# Eval("FileName") %>.<%# Eval("ExpandName") %> <a href="SetLabelToFile.aspx?LabelId=<%# Eval("LabelId") %>">修改</a> <asp:LinkButton ID="LinkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("LabelId") %>' Text="生成" /> <asp:LinkButton ID="LinkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("LabelId") %>' Text="删除" /></div></ItemTemplate></asp:Repeater></td></tr>
<tr><td></td><td><webdiyer:AspNetPager ID="Pager" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="全部删除" OnClick="Button1_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="全部生成" OnClick="Button2_Click" /></td></tr>
</table>
</form>
</body>
</html>
