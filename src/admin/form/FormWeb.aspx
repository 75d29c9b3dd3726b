<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormWeb.aspx.cs" Inherits="admin_form_FormWeb" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>表单录入界面</title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="FormWebList.aspx">表单录入界面</a> &gt;&gt; 修改界面代码
<div>字段：<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" RepeatColumns="6"><ItemTemplate><%# Eval("Alias") %> {D_F_<%# Eval("Name") %>}</ItemTemplate></asp:DataList></div>
<asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="20" Columns="100" />
<div><asp:Button ID="ObriLin_Submit" runat="server" Text="保存" OnClick="Button5_Click" /> <asp:Button ID="Button6" runat="server" Text="保存并生成" OnClick="Button5_Click" /></div>
</form>
</body>
</html>
