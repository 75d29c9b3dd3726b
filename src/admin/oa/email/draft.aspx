<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="draft.aspx.cs" Inherits="admin_oa_email_draft" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 草稿箱 <a href="setmail.aspx">撰写邮件</a> <a href="receive.aspx">收件箱</a> <a href="send.aspx">发件箱</a> <a href="draft.aspx">草稿箱</a> <a href="recycle.aspx">回收站</a>
<table>
<tr><th></th><th>标题</th><th>收件部门</th><th>收件人</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="RepEmail" runat="server" OnItemCommand="RepEmail_ItemCommand">
<ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="txtId" runat="server" Text='<%# Eval("Id") %>' style="display:none" /></td>
<td><a href="readmail.aspx?Id=<%# Eval("Id") %>"><%# Eval("Title") %></a></td><td><%# Eval("ReceiveDepartment") %></td><td><%# Eval("ReceiveUser") %></td><td><%# Eval("SendTime") %></td>
<td><a href="setmail.aspx?Id=<%# Eval("Id") %>&ClassId=1">编辑</a> <asp:LinkButton ID="lnkSend" runat="server" CommandName="send" CommandArgument='<%# Eval("Id") %>' Text="发送" />  <asp:LinkButton ID="lnkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" OnClientClick="return confirm('您确定要把邮件移到回收站吗?')" /></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="Button1" runat="server" Text="移到回收站" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="彻底删除" OnClick="Button2_Click" OnClientClick="return confirm('您确定要彻底删除选中的邮件吗?')" />
<webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" />
</form>
</body>
</html>
