<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ColumnInsertHtml.aspx.cs" Inherits="admin_column_ColumnInsertHtml" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="P_Go" runat="server" /> <a href="ColumnList.aspx">栏目管理</a><asp:Literal ID="LitColumn" runat="server" /> &gt;&gt; <asp:Literal ID="Literal1" runat="server" /> &gt;&gt; <asp:Literal ID="Literal2" runat="server" />
<div>可用的扩展字段：
<asp:DataList ID="DataList1" runat="server" RepeatColumns="6" RepeatDirection="Horizontal"><ItemTemplate><%# Eval("Alias") %>（<%# Eval("FieldId") %>）</ItemTemplate></asp:DataList></div>
<asp:TextBox ID="txtHtml" runat="server" TextMode="MultiLine" Rows="20" Columns="100" />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
