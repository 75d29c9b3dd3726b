<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="personal.aspx.cs" Inherits="D.UI.admin_oa_file_personal" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="P_Go" runat="server" /> <asp:Literal ID="LitTitle" runat="server" />
<a href="javascript:" onclick="WinOpenLhgDialog('添加个人文件夹','setfolder.aspx?TypeId=1&ParentId=<%=ParentId %>',625,260,'')">添加文件夹</a> <a href="setfile.aspx">上传文件</a>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table>
<tr><th>名称</th><th>编号</th><th>创建人</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="RepFolder" runat="server" OnItemCommand="RepFolder_ItemCommand">
<ItemTemplate><tr><td>[文件夹] <a href="personal.aspx?ParentId=<%# Eval("Id") %>"><%# Eval("Name") %></a></td><td><%# Eval("Number") %></td><td><%# Eval("TrueName") %></td><td><%# Eval("AddTime") %></td>
<td><a href="javascript:" onclick="WinOpenLhgDialog('修改个人文件夹','setfolder.aspx?Id=<%# Eval("Id") %>&TypeId=1&ParentId=<%# ParentId %>',625,260,'')">修改</a> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('删除下级所有文件以及文件夹?')" /></td></tr></ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="RepPersonal" runat="server" OnItemCommand="RepPersonal_ItemCommand">
<ItemTemplate><tr><td>[<%# GetFileExtension(Eval("filePath").ToString()) %>] <a href="down.aspx?Id=<%# Eval("Id") %>"><%# Eval("fileName") %></a> <%# Eval("fileSize") %></td><td><%# Eval("fileNumber") %></td><td><%# Eval("TrueName") %></td><td><%# Eval("AddTime") %></td>
<td><a href="setfile.aspx?Id=<%# Eval("Id") %>">修改</a> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
