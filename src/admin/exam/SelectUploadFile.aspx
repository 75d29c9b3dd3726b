<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectUploadFile.aspx.cs" Inherits="D.WebSite.admin_exam_SelectUploadFile" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>选择已上传的文件</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<script type="text/javascript">
function ondb(name, path) { var o = window.opener || window.parent; o.ObriLin_$('<%= HttpUtility.JavaScriptStringEncode(ControlId) %>').value = path; window.close(); }
function Move(url) { var p = ObriLin_$('preview'); if (url) { p.src = url; p.style.display = ''; } }
function Out() { ObriLin_$('preview').style.display = 'none'; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
双击文件选择 <asp:HyperLink ID="HyperLink1" runat="server" Text="切换显示方式" /> <asp:Literal ID="Literal2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="上一级" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="刷新" OnClick="ImageButton2_Click" />
当前目录：<asp:Label ID="LitPath" runat="server" />
排序：<asp:ImageButton ID="Up_Name" runat="server" AlternateText="名称↑" OnClick="Up_Name_Click" /><asp:ImageButton ID="Down_Name" runat="server" AlternateText="名称↓" OnClick="Down_Name_Click" />
<asp:ImageButton ID="Up_Time" runat="server" AlternateText="时间↑" OnClick="Up_Time_Click" /><asp:ImageButton ID="Down_Time" runat="server" AlternateText="时间↓" OnClick="Down_Time_Click" />
<asp:Panel ID="Panel1" runat="server"><table>
<tr><th>名称</th><th>大小</th><th>修改时间</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound" OnItemCommand="Repeater1_ItemCommand">
<ItemTemplate><tr id="TrCell" runat="server"><td><asp:LinkButton ID="LinkButtonName" runat="server" CommandName="Next" CommandArgument='<%# Eval("Path") %>' /><asp:Literal ID="LiteralName" runat="server" /></td><td><%# Eval("Size") %></td><td><%# Eval("UpdateTime") %></td>
<td><asp:LinkButton ID="Delete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("Path") %>' Text="删除" OnClientClick="return confirm('您确定要删除吗?')" /><%# getLiuLan(Eval("Path").ToString(), Eval("Type").ToString()) %></td></tr></ItemTemplate>
</asp:Repeater>
</table></asp:Panel>
<asp:Panel ID="Panel2" runat="server">
<asp:DataList ID="DataList1" runat="server" RepeatColumns="4" OnItemDataBound="DataList1_ItemDataBound" OnItemCommand="DataList1_ItemCommand">
<ItemTemplate><%# GetShowTable(Eval("image").ToString(), Eval("url").ToString(), Eval("Type").ToString()) %>
<asp:LinkButton ID="LinkButtonName" runat="server" CommandName="Next" CommandArgument='<%# Eval("Path") %>' /><asp:Literal ID="LiteralName" runat="server" /> <asp:LinkButton ID="Delete" runat="server" Text="选择" /></ItemTemplate>
</asp:DataList>
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
<img id="preview" alt="" style="display:none;position:absolute;right:10px;top:10px;max-width:200px" />
</form>
</body>
</html>
