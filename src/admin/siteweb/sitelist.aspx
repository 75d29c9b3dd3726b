<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sitelist.aspx.cs" Inherits="admin_siteweb_sitelist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<a href="setsite.aspx">添加站点</a>
<table>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>RepDomain</td><td><asp:Repeater ID="RepDomain" runat="server" OnItemCommand="RepDomain_ItemCommand"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /><asp:Literal ID="Literal1" runat="server" Text='<%# Eval("Id") %>' /> <%# Eval("Name") %> <%# Eval("Domain") %> /<%# Eval("Folder") %> <a href="setsite.aspx?Id=<%# Eval("Id") %>">修改</a> <a href="copysitedata.aspx?Id=<%# Eval("Id") %>">拷贝数据</a> <asp:LinkButton ID="lnkCreate" runat="server" CommandName="create" CommandArgument='<%# Eval("Id") %>' Text="生成" /> <asp:LinkButton ID="lnkCache" runat="server" CommandName="cache" CommandArgument='<%# Eval("Id") %>' Text="更新缓存" /> <asp:LinkButton ID="lnkCopy" runat="server" CommandName="copy" CommandArgument='<%# Eval("Id") %>' Text="复制" /> <asp:LinkButton ID="lnkDel" runat="server" CommandName="del" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /><br /></ItemTemplate></asp:Repeater></td></tr>
<tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="生成选中站点" OnClick="Button1_Click" /></td></tr>
<tr><td>Button2</td><td><asp:Button ID="Button2" runat="server" Text="更新选中站点缓存" OnClick="Button2_Click" /></td></tr>
</table>
</form>
</body>
</html>
