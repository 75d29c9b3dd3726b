<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegHtml.aspx.cs" Inherits="admin_user_RegHtml" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="RegWebList.aspx">注册界面管理</a> &gt;&gt; 编辑界面代码
<div>字段（点击加入代码）：<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" RepeatColumns="8"><ItemTemplate><a href="javascript:" onclick="document.getElementById('txtHtml').value += '{D_F_<%# Eval("Name") %>}'"><%# Eval("Alias") %></a></ItemTemplate></asp:DataList></div>
<asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="20" Columns="100" />
<div><asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" /> <asp:Button ID="Button8" runat="server" Text="保存并生成" OnClick="Button5_Click" /></div>
</form>
</body>
</html>
