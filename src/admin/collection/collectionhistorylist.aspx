<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="collectionhistorylist.aspx.cs" Inherits="admin_collection_CollectionHistoryList" %>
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
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td></td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>采集历史记录</td><td></td></tr></table><table><tr><th></th><th>项目</th><th>标题</th><th>地址</th><th>结果</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="RepCollectionHistory" runat="server" OnItemCommand="RepCollectionHistory_Delete"><ItemTemplate><tr><td><asp:CheckBox ID="CheckBox1" runat="server" /><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Url") %>' style="display:none" /><asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("ItemId") %>' style="display:none" /><asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("Id") %>' style="display:none" /></td>
<td><%# Eval("ItemId") %></td><td><%# Server.HtmlEncode(Eval("Title").ToString()) %></td><td><%# Server.HtmlEncode(Eval("Url").ToString()) %></td><td><%# Eval("Result").ToString() == "2" ? "成功" : "失败" %> <%# Server.HtmlEncode(Eval("Msg").ToString()) %></td><td><%# Eval("AddTime") %></td>
<td><asp:LinkButton ID="Collect" runat="server" CommandName="collection" CommandArgument='<%# Eval("Url") %>' Text="采集此Url" /> <asp:LinkButton ID="Del" runat="server" CommandName="delete" CommandArgument='<%# Eval("Id") %>' Text="删除" /></td></tr></ItemTemplate></asp:Repeater></table><table>
<tr><td></td><td><webdiyer:AspNetPager ID="Pager" runat="server" UrlPaging="true" UrlPageIndexName="p" PageSize="20" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="采集选择的Url" OnClick="Button1_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button2" runat="server" Text="删除选择的Url" OnClick="Button2_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button3" runat="server" Text="清除所有记录" OnClick="Button3_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button4" runat="server" Text="清除所有成功记录" OnClick="Button4_Click" /></td></tr>
<tr><td></td><td><asp:Button ID="Button5" runat="server" Text="清除所有失败记录" OnClick="Button5_Click" /></td></tr>
</table>
</form>
</body>
</html>
