<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectUserFace.aspx.cs" Inherits="user_other_SelectUserFace" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>选择头像</title>
<script type="text/javascript" src="../../js/ObriLin.js"></script>
<script type="text/javascript">
// 把选中的头像文件名放进打开本页的页面的输入框 ControlId
function sel(name) {
    var w = window.opener || window.parent;
    var box = w.document.getElementById("<%= ControlId %>");
    if (box) box.value = name;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> 选择头像
<asp:DataList ID="DataList1" runat="server" RepeatColumns="5" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate><asp:Image ID="UserFace" runat="server" /><br /><asp:CheckBox ID="CheckBox1" runat="server" /> <%# Eval("name") %></ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
