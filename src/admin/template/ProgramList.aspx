<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProgramList.aspx.cs" Inherits="admin_template_ProgramList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 模板方案 <a href="SetProgram.aspx">添加方案</a> <a href="onlinemuban.aspx">在线模板</a> <a href="downmuban.aspx">下载模板</a>
<table>
<tr><th>Id</th><th>预览</th><th>方案名称</th><th>目录</th><th>使用中</th><th>添加时间</th><th>操作</th></tr>
<asp:Repeater ID="RepTemplate" runat="server" OnItemCommand="RepTemplate_Delete" OnItemDataBound="RepTemplate_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><%# GetImg(Eval("Image").ToString()) %></td><td><%# Eval("Name") %></td><td><%# Eval("FolderName") %></td><td><%# Eval("IsUse") %></td><td><%# Eval("AddTime") %></td>
<td><a href="SetProgram.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="LinkButton1" runat="server" CommandName="use" CommandArgument='<%# Eval("Id") %>' Text="设为使用" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
