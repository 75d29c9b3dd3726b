<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selectTemplate.aspx.cs" Inherits="user_userspace_selectTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>选择空间模板</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript">
// 把选中的模板（名称、编号）放进打开本页的页面的输入框 ControlId 和 ControlId 后接 Id 的框
function sel(id, name) {
    var w = window.opener || window.parent, d = w.document;
    d.getElementById("<%= ControlId %>").value = name;
    var box = d.getElementById("<%= ControlId %>Id");
    if (box) box.value = id;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:DataList ID="DataList1" runat="server" RepeatColumns="4">
<ItemTemplate><img src="<%# GetImage(Eval("Image").ToString()) %>" alt="" width="120" /><br />
<input type="radio" name="TemplateId" value="<%# Eval("Id") %>" <%# ExistsUserGroup(Eval("UserGroup").ToString()) %> onclick="sel(this.value,'<%# Eval("Name") %>')" /> <%# Eval("Name") %></ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
