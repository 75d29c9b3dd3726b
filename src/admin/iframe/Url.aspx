<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Url.aspx.cs" Inherits="admin_iframe_Url" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<script type="text/javascript">
function SetUrl(id, name, url) {
    var n = '<%= Type == "2" ? "2" : "" %>';
    ObriLin_SetOpener('txtUrlId' + n, id); ObriLin_SetOpener('txtName' + n, name); ObriLin_SetOpener('txtUrl' + n, url);
    ObriLin_SetOpener('txtLinkText' + n, name); window.close();
}
</script>
<asp:Image ID="P_Go" runat="server" /> 选择功能地址
<asp:TextBox ID="txtName" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
<table>
<tr><th>Id</th><th>名称</th><th>地址</th></tr>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate><tr><td><%# Eval("Id") %></td><td><a href="javascript:" onclick="SetUrl('<%# Eval("Id") %>', '<%# HttpUtility.JavaScriptStringEncode(Eval("Name").ToString()) %>', '<%# HttpUtility.JavaScriptStringEncode(Eval("Url").ToString()) %>')"><%# Eval("Name") %></a></td><td><%# Eval("Url") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
